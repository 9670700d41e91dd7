/*
 * Shows the Fire sprite while isOnFire is true and noFlame otherwise, reapplying it every frame so
 * other scripts only need to toggle the flag.
 */
using UnityEngine;

public class ChangeFire : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public bool isOnFire;
    public Sprite noFlame;
    public Sprite Fire;

    private void Start()
    {
        spriteRenderer.sprite = noFlame;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isOnFire)
        {
            spriteRenderer.sprite = noFlame;
        }
        else
        {
            spriteRenderer.sprite = Fire;
        }
    }
}
