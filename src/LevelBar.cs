/*
 * Turns points into levels on a slider. Each addLevel call fills the bar; a full bar resets to 0,
 * raises the level and grows by one point. Update copies the level gates into Crafting and
 * Challenge every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBar : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;
    public Image fill;
    public Text Level;
    private float MaxValue;
    public GameObject craftingMenu;
    private int levels;
    public int craftingLevel = 1;
    public int craftingLevel2 = 2;
    public int craftingLevel3 = 2;
    private float amount = 3;

    public GameObject Challenges;

    void Start()
    {
        // levels starts at 0, so the first bar needs 3 points, and Start adds 1 straight away.
        MaxValue = levels + amount;
        slider.maxValue = MaxValue;
        slider.value = 0;
        fill.color = gradient.Evaluate(1f);

        addLevel(1);
    }

    void Update()
    {
        Level.text = levels.ToString("0");
        if(levels >= craftingLevel)
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel = true;
        }
        else
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel = false;
        }

        if (levels >= craftingLevel2)
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel2 = true;
        }
        else
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel2 = false;
        }

        if (levels >= craftingLevel3)
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel3 = true;
            Challenges.GetComponent<Challenge>().isRightLevel = true;
        }
        else
        {
            craftingMenu.GetComponent<Crafting>().isRightLevel3 = false;
            Challenges.GetComponent<Challenge>().isRightLevel = false;
        }
    }

    public void addLevel(int level)
    {
        slider.value += level;
        // The slider clamps value to maxValue, so points beyond a full bar are lost. At level 1
        // the bar is 4 points long; at level 2 it is 5.
        if(slider.value >= MaxValue)
        {
            slider.value = 0;
            levels++;
            MaxValue = levels + amount;
            slider.maxValue = MaxValue;

        }
        fill.color = gradient.Evaluate(slider.normalizedValue);
    }
}
