/*
 * Tracks the player's health. A Cat contact costs 1 point on touch and 1 per timerMax seconds of
 * contact. A second timer heals 1 point every timerMax2 seconds while hunger is exactly 20.
 * Changes go to the health bar, damage also goes to swingSword, and health at or below 0 loads the
 * menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public int maxHealth = 15;
    public int currentHealth;
    private bool isCollidingWithCat;
    public float timerMax = 1f;
    private float timer;

    public GameObject Player;

    private int CurrentHunger = 20;
    public float timerMax2 = 3f;
    private float timer2;

    public Animator animator;

    private int audio;

    private string auidoClip;

    public healthBar HealthBar;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        HealthBar.SetMaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame. The audio manager persists across scene loads, so the Die sound is
        // not cut off by the switch.
        if (currentHealth <= 0)
        {
            SceneManager.LoadScene("Start and end Screen");
            FindObjectOfType<audioManger>().Play("Die");
        }

        // The regen timer advances only at hunger 20 and keeps its progress while hunger is lower.
        if (CurrentHunger == 20)
        {
            timer2 += Time.deltaTime;
        }

        if (isCollidingWithCat == true)
        {
            timer += Time.deltaTime;
        }
 
        // With timerMax 1, steady contact deals 1 point per second, on top of the hit from
        // OnCollisionEnter2D.
        if (timer >= timerMax)
        {
            TakeDamage(1);
            timer = 0f;
        }

        if(timer2 >= timerMax2)
        {
            EatenMeat(1);
            timer2 = 0;
        }

        // EatenMeat can push health over the maximum until this clamp runs. The clamp also tells
        // swingSword whether health is full.
        if (currentHealth >= maxHealth)
        {
            Player.GetComponent<swingSword>().overMaxHealth = true;
            currentHealth = maxHealth;
        }
        else
        {
            Player.GetComponent<swingSword>().overMaxHealth = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Cat")
        {
            // The instant hit needs the contact timer at exactly 0. The timer is not reset on
            // exit, so touching again mid-interval gives no instant hit.
            if (timer == 0f)
            {
                TakeDamage(1);
            }
            isCollidingWithCat = true;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Cat")
        {
            isCollidingWithCat = false;
        }
    }

    /// <summary>
    /// Any trigger contact with a Cat clears the collision flag, which stops damage over time even
    /// while a collision continues.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Cat")
        {
            isCollidingWithCat = false;
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Cat")
        {
            isCollidingWithCat = false;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Cat")
        {
            isCollidingWithCat = false;
        }
    }

    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        HealthBar.SetHealth(currentHealth);
        Player.GetComponent<swingSword>().setHealth(currentHealth);
        animator.SetBool("isHit", true);
        // The int overload of Random.Range excludes its maximum, so this picks 1 to 5 and every
        // branch below is reachable.
        audio = Random.Range(1, 6);

        if (audio == 1)
        {
            auidoClip = "Player hurt 1";
        }
        else if (audio == 2)
        {
            auidoClip = "Player hurt 2";
        }
        else if (audio == 3)
        {
            auidoClip = "Player hurt 3";
        }
        else if (audio == 4)
        {
            auidoClip = "Player hurt 4";
        }
        else if (audio == 5)
        {
            auidoClip = "Player hurt 5";
        }

        FindObjectOfType<audioManger>().Play(auidoClip);

        StartCoroutine(setHitToFalse());

    }
    /// <summary>
    /// Clears isHit after the animation length so the next hit can set it again.
    /// </summary>
    IEnumerator setHitToFalse()
    {
        yield return new WaitForSeconds(0.6666667f);//length of animation
        animator.SetBool("isHit", false);
    }

    public void EatenMeat(int heal)
    {
        currentHealth += heal;
        HealthBar.SetHealth(currentHealth);
    }

    public void setHunger(int currentHunger)
    {
        CurrentHunger = currentHunger;
    }
    }
