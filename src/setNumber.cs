/*
 * Holds the player's resource counts and the hunger and cold bars, and refreshes the text counters
 * every frame. Each change goes through an add, eat, lose or gain method that pushes the new total
 * to the components keeping cached copies: reFlame, Crafting, swingSword, PlayerHealth and
 * dayNight. Hunger drains on a timer, and dayNight drives cold through loseCold and gainCold. An
 * empty bar damages the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class setNumber : MonoBehaviour
{
    public Text totalAmountOfBerries;
    public Text totalAmountOfStone;
    public Text totalAmountOfWood;
    public Text totalAmountOfMeat;

    public int currentBerries;
    public int currentStone;
    public int currentWood;
    public int currentMeat;
    public int maxHunger = 20;
    public int maxCold = 20;

    public Slider slider;

    public Gradient gradient;
    public Image fill;

    public Slider slider2;

    public Gradient gradient2;
    public Image fill2;

    public int currentHunger;
    public int currentCold;
    /// <summary>
    /// timer paces hunger loss; timer2 paces damage while a bar is empty.
    /// </summary>
    private float timer;
    private float timer2;
    public float timerMax = 40f;
    public float timerMax2 = 2f;

    public healthBar HungerBar;
    public healthBar ColdBar;

    public GameObject Flame;
    public GameObject Crafting;
    public GameObject Player;
    public GameObject PlayerHealth;
    public GameObject nightDay;

    void Start()
    {
        currentHunger = maxHunger;
        SetMaxHunger(maxHunger);

        currentCold = maxCold;
        SetMaxCold(maxCold);

        // Seeds dayNight's copy, so its cold limits start from the same value.
        nightDay.GetComponent<dayNight>().setCold(currentCold);

    }

    void Update()
    {
        if(currentHunger >= 1)
        {
            timer += Time.deltaTime;
        }
        
        // ToString("0") prints the whole counts without decimals.
        totalAmountOfBerries.text = currentBerries.ToString("0");
        totalAmountOfStone.text = currentStone.ToString("0");
        totalAmountOfWood.text = currentWood.ToString("0");
        totalAmountOfMeat.text = currentMeat.ToString("0");

        // With timerMax 40, a full bar of 20 lasts 800 seconds; the timer only advances while
        // hunger is at least 1.
        if (timer >= timerMax)
        {
            loseHunger(1);
            timer = 0;
        }

        // Both checks add to timer2, so with hunger and cold both at zero it fills twice as fast.
        // With timerMax2 at 2, that means one damage per second instead of one every two seconds.
        if(currentHunger == 0)
        {
            timer2 += Time.deltaTime;
        }
        if(currentCold == 0)
        {
            timer2 += Time.deltaTime;
        }

        if(timer2 >= timerMax2)
        {
            timer2 = 0;
            PlayerHealth.GetComponent<PlayerHealth>().TakeDamage(1);
        }

        // Clamps overfilling from eating, tells swingSword the player is full and hands the clamped
        // hunger to PlayerHealth.
        if(currentHunger > maxHunger || currentHunger == maxHunger)
        {
            Player.GetComponent<swingSword>().MaxHunger = true;
            currentHunger = maxHunger;
            PlayerHealth.GetComponent<PlayerHealth>().setHunger(currentHunger);
        }
        else
        {
            Player.GetComponent<swingSword>().MaxHunger = false;
        }

        // This clamp changes only the field, not the cold slider or dayNight's copy.
        if(currentCold >= maxCold)
        {
            currentCold = maxCold;
        }
    }

    /// <summary>
    /// Each add or eat method passes the new total on, so other components' cached counts stay in
    /// step; a negative amount is a spend.
    /// </summary>
    public void addTheNewBerry(int newBerry)
    {
        currentBerries += newBerry;
        Player.GetComponent<swingSword>().setBerries(currentBerries);
    }
    public void addTheNewStone(int newStone)
    {
        currentStone += newStone;
        Flame.GetComponent<reFlame>().setCurrentStone(currentStone);
        Crafting.GetComponent<Crafting>().setStone(currentStone);
    }

    public void addTheNewWood(int newWood)
    {
        currentWood += newWood;
        Flame.GetComponent<reFlame>().setCurrentWood(currentWood);
        Crafting.GetComponent<Crafting>().setWood(currentWood);
        Player.GetComponent<swingSword>().setWood(currentWood);
    }
    public void addTheNewMeat(int newMeat)
    {
        currentMeat += newMeat;
        Player.GetComponent<swingSword>().setMeat(currentMeat);
        PlayerHealth.GetComponent<PlayerHealth>().setHunger(currentHunger);
    }
    public void haveEatenBerry(int EatenBerry)
    {
        // Only the berry count drops here; hunger itself is left unchanged and is just sent again.
        currentBerries -= EatenBerry;
        Player.GetComponent<swingSword>().setBerries(currentBerries);
        PlayerHealth.GetComponent<PlayerHealth>().setHunger(currentHunger);
    }
    public void haveEatenMeat(int EatenMeat)
    {
        currentMeat -= EatenMeat;
        Player.GetComponent<swingSword>().setMeat(currentMeat);
        Player.GetComponent<swingSword>().setHunger(currentHunger);
    }
    /// <summary>
    /// Only Update's timer calls this, taking one point each timerMax.
    /// </summary>
    void loseHunger(int lostHunger)
    {
        currentHunger -= lostHunger;
        SetHunger(currentHunger);
        Player.GetComponent<swingSword>().setHunger(currentHunger);
        PlayerHealth.GetComponent<PlayerHealth>().setHunger(currentHunger);
    }
    public void loseCold(int lostCold)
    {
        currentCold -= lostCold;
        SetCold(currentCold);
        nightDay.GetComponent<dayNight>().setCold(currentCold);
    }
    /// <summary>
    /// Sets the range, fills the bar and colours it with the gradient's end value.
    /// </summary>
    public void SetMaxHunger(int Hunger)
    {
        slider.maxValue = Hunger;
        slider.value = Hunger;

        fill.color = gradient.Evaluate(1f);
    }

    public void SetMaxCold(int Cold)
    {
        slider2.maxValue = Cold;
        slider2.value = Cold;

        fill2.color = gradient2.Evaluate(1f);
    }

    /// <summary>
    /// For a slider running from 0 to 20, hunger 10 gives normalizedValue 0.5, so the fill takes
    /// the gradient's midpoint colour.
    /// </summary>
    public void SetHunger(int Hunger)
    {
        slider.value = Hunger;

        fill.color = gradient.Evaluate(slider.normalizedValue);
    }
    public void SetCold(int Cold)
    {
        slider2.value = Cold;

        fill2.color = gradient2.Evaluate(slider2.normalizedValue);
    }

    /// <summary>
    /// Adds Food to hunger; the excess is clamped in Update.
    /// </summary>
    public void gainHunger(int Food)
    {
        currentHunger += Food;
        SetHunger(currentHunger);
        PlayerHealth.GetComponent<PlayerHealth>().setHunger(currentHunger);
    }
    public void gainCold(int warm)
    {
        currentCold += warm;
        SetCold(currentCold);
        nightDay.GetComponent<dayNight>().setCold(currentCold);
    }
}
