/*
 * While a Sheep- or Cat-tagged collider stays inside this trigger, clears trapActive on
 * SpriteChanger's spriteInfo.
 */
using UnityEngine;

public class colWithSheep : MonoBehaviour
{
    public GameObject SpriteChanger;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Sheep")
        {
            SpriteChanger.GetComponent<spriteInfo>().trapActive = false;
        }else if(collision.gameObject.tag == "Cat")
        {
            SpriteChanger.GetComponent<spriteInfo>().trapActive = false;
        }
    }
}
