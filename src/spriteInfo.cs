/*
 * Shows the Trap sprite while trapActive is true and the setTrap sprite otherwise. While Trap
 * shows, it disables this object's collider and plays one random bush sound.
 */
using UnityEngine;

public class spriteInfo : MonoBehaviour
{
    public SpriteRenderer trap;
    public Sprite Trap;
    public Sprite setTrap;
    public GameObject flame;
    public bool trapActive;

    private Collider2D m_Collider;

    public bool HasPlayedSetTrap;
    public int audio;
    private string auidoClip;


    void Start()
    {
        m_Collider = GetComponent<Collider2D>();
    }

    void Update()
    {
        if (trap.sprite == Trap)
        {
            m_Collider.enabled = false;
            playSetTrap();
        }
        else
        {
            m_Collider.enabled = true;
            HasPlayedSetTrap = false;
        }

        // The sprite is set after the check above, so a trapActive change reaches the collider and
        // the sound one frame later.
        if (trapActive == true)
        {
            trap.sprite = Trap;
        }
        else
        {
            trap.sprite = setTrap;
        }

    }

    void playSetTrap()
    {
        if (HasPlayedSetTrap == false)
        {
            // The integer Range leaves out its upper bound, so this gives 1 or 2.
            audio = UnityEngine.Random.Range(1, 3);
            if (audio == 1)
            {
                auidoClip = "Hitting bush 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hitting bush 2";
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
            HasPlayedSetTrap = true;
        }

    }
}
