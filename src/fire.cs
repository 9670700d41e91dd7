/*
 * Tracks whether this object is inside a Fire-tagged or TrapSet-tagged trigger and copies that
 * into dayNight.isInFireRange and the reFlame flags. Warmth from a fire needs both FireIsActive,
 * which reFlame sets, and being in range.
 */
using UnityEngine;

public class fire : MonoBehaviour
{
    public GameObject cold;
    public GameObject Fire;
    public bool FireIsActive;
    private bool isInRangeOfFire = false;
    private bool isInRangeOfTrap = false;
    private GameObject Trap;


    /// <summary>
    /// Rewrites the flags every frame, so the writes in the trigger callbacks only last until the
    /// next Update.
    /// </summary>
    void Update()
    {
        if(FireIsActive == true && isInRangeOfFire == true)
        {
            cold.GetComponent<dayNight>().isInFireRange = true;
        }
        else
        {
            cold.GetComponent<dayNight>().isInFireRange = false;
        }
        if (isInRangeOfTrap)
        {
            Fire.GetComponent<reFlame>().isInTrapRange = true;
        }
        else
        {
            Fire.GetComponent<reFlame>().isInTrapRange = false;
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Fire")
        {
            Fire.GetComponent<reFlame>().isInFireRange = true;
            isInRangeOfFire = true;
            if(FireIsActive == true)
            {
            cold.GetComponent<dayNight>().isInFireRange = true;

            }
        }
    }

    /// <summary>
    /// Remembers the last TrapSet collider touched, so setTrap knows which trap to switch on.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "TrapSet")
        {
            Trap = collision.gameObject;
            isInRangeOfTrap = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Fire")
        {
            cold.GetComponent<dayNight>().isInFireRange = false;
            Fire.GetComponent<reFlame>().isInFireRange = false;
            isInRangeOfFire = false;
        }

        if (collision.gameObject.tag == "TrapSet")
        {
            Trap = null;
            isInRangeOfTrap = false;
        }
    }

    /// <summary>
    /// reFlame calls this when the player pays for a trap; with no remembered trap it does nothing.
    /// </summary>
    public void setTrap()
    {
        if (Trap != null)
        {
            if (Trap.gameObject.tag == "TrapSet")
            {
                Trap.GetComponent<spriteInfo>().trapActive = true;
            }
        }
    }
}
