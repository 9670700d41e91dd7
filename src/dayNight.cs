/*
 * Runs a repeating 520-second day and night cycle from the accumulated time. It fades an overlay
 * image's alpha, swaps the sun and moon icon, and pushes the night flag to three cats and to the
 * audio manager. setNumber pushes its cold value in through setCold, and this component calls back
 * into setNumber's loseCold or gainCold on timers, with fire.cs setting isInFireRange. At the end
 * of each cycle it adds one level to LevelBar and restarts the clock.
 */
using UnityEngine;
using UnityEngine.UI;

public class dayNight : MonoBehaviour
{
    public Image image;
    public Color color;
    public float alpha;
    public float maxTimer = 2;
    private float timer;
    private bool Day = true;
    private bool Night;

    public float time;

    public int CurrentCold;
    public float maxNightTimer = 3f;
    public float maxDayTimer = 6f;
    private float nightTimer;
    private float dayTimer;
    public GameObject Coldness;

    public Image SunMoon;
    public Sprite Sun;
    public Sprite Moon;

    public bool isInFireRange;
    public GameObject Cat;
    public GameObject Cat1;
    public GameObject Cat2;
    public GameObject level;

    void start()
    {
        alpha = 0;
    }
    void Update()
    {
        time += Time.deltaTime;

        if(time <= 240)
        {
            alpha = 0;
            Day = true;
            Night = false;

        }
        // From 240 to 280 seconds the fade timer runs with Night set, so alpha rises 0.02 every
        // maxTimer seconds; with maxTimer 2 that is 20 steps, 0 to 0.4, which matches the fixed
        // night value below.
        if (time >= 240 && time <= 280)
        {
            timer += Time.deltaTime;
            Night = true;
            Day = false;
        }
        if (time >= 280 && time <= 480)
        {
            alpha = 0.4f;
            Night = true;
            Day = false;
        }
        // This is the reverse of dusk: Day is set, so the same steps take alpha from 0.4 back
        // toward 0.
        if(time >= 480 && time <= 520)
        {
            timer += Time.deltaTime;
            Night = false;
            Day = true;
        }
        if (time >= 520)
        {
            level.GetComponent<LevelBar>().addLevel(1);
            time = 0;
        }
        

        color.a = alpha;
        image.color = color;

        if ( timer >= maxTimer)
        {
            if (Day == true)
            {
                timer = 0;
                alpha -= 0.02f;
            }else if(Night == true)
            {
                timer = 0;
                alpha += 0.02f;
            }
        }

        if(Night == true)
        {
            SunMoon.sprite = Moon;
            nightTimer += Time.deltaTime;
            Cat.GetComponent<CatAI>().isNight = true;
            Cat1.GetComponent<CatAI>().isNight = true;
            Cat2.GetComponent<CatAI>().isNight = true;
            FindObjectOfType<audioManger>().day = false;
        }

        if (Day == true)
        {
            SunMoon.sprite = Sun;
            dayTimer += Time.deltaTime;
            Cat.GetComponent<CatAI>().isNight = false;
            Cat1.GetComponent<CatAI>().isNight = false;
            Cat2.GetComponent<CatAI>().isNight = false;
            FindObjectOfType<audioManger>().day = true;
        }

        // Away from a fire, each maxNightTimer seconds of night costs one cold point until it
        // reaches zero, and each maxDayTimer seconds of day restores one point up to 20.
        if (nightTimer >= maxNightTimer && CurrentCold > 0 && !isInFireRange)
        {
            nightTimer = 0;
            Coldness.GetComponent<setNumber>().loseCold(1);
        }

        if(dayTimer >= maxDayTimer && CurrentCold < 20 && !isInFireRange)
        {
            dayTimer = 0;
            Coldness.GetComponent<setNumber>().gainCold(1);
        }

        // Near a fire, night restores cold at the night rate instead. By day, dayTimer keeps
        // running near a fire but grants no cold until the player leaves the fire's range.
        if(isInFireRange && nightTimer >= maxNightTimer)
        {
            nightTimer = 0;
            Coldness.GetComponent<setNumber>().gainCold(1);
        }
    }

    public void setCold(int currentCold)
    {
        CurrentCold = currentCold;
    }

}
