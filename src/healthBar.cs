/*
 * Drives a UI slider as a bar whose fill colour follows a gradient: the gradient's end when full,
 * then the slider's normalized fraction.
 */
using UnityEngine;
using UnityEngine.UI;


    public class healthBar : MonoBehaviour
    {

    public Slider slider;

    public Gradient gradient;
    public Image fill;
    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;

        fill.color = gradient.Evaluate(1f);
    }

    public void SetHealth(int health)
    {
        slider.value = health;

        fill.color = gradient.Evaluate(slider.normalizedValue);
    }

}
