/*
 * Swaps the renderer's sprite for newSprite when ChangeSprite is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;


public class changeSprite : MonoBehaviour
    {

    public SpriteRenderer spriteRenderer;
    public Sprite newSprite;

    void ChangeSprite ()
    {
        spriteRenderer.sprite = newSprite;
    }

}
