/*
 * Moves a wandering agent along its local up axis, picking a random heading at intervals and
 * turning back inward at the area's edges. Trigger callbacks store the overlapped trap. While that
 * trap shows the Trap sprite, the agent stops and its collider becomes a trigger. Setting isHit
 * raises its speed for timerMax2 seconds.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
    public float timerMax = 4f;
    public float timer;

    /// <summary>
    /// Units per second along transform.up; Update sets it to 3 while isHit holds and back to 2
    /// otherwise.
    /// </summary>
    float speed = 2f;

    public float timerMax2 = 6f;
    public float timer2;

    public bool isHit;
    public bool isInTrap;
    GameObject trap;
    public Sprite Trap;
    bool trapActive;
    BoxCollider2D m_BoxCollider2D;

    private void Start()
    {
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
        m_BoxCollider2D = GetComponent<BoxCollider2D>();

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Trap")
        {
            isInTrap = true;
            trap = collision.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {   
        if (collision.gameObject.tag == "Trap")
        {
            isInTrap = false;
            trapActive = false;
            trap = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Solid by default each frame; only the else branch below makes it a trigger, while the
        // agent is held.
        m_BoxCollider2D.isTrigger = false;
        if (trap != null && trap.GetComponent<SpriteRenderer>().sprite == Trap)
        {
            trapActive = true;
        }

        if (!isInTrap || !trapActive)
        {
            timer += Time.deltaTime;

            if (isHit)
            {
                speed = 3;
                timer2 += Time.deltaTime;

                if (timer2 >= timerMax2)
                {
                    isHit = false;
                    speed = 2;
                    timer2 = 0f;
                }
            }
            else
            {
                speed = 2;
                timer2 = 0;
            }

            transform.position += transform.up * speed * Time.deltaTime;

            if (timer >= timerMax)
            {
                transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
                // Restarting at 1–3 rather than 0 shortens later legs: with timerMax 4 and timer
                // 2.5, the next turn comes 1.5 seconds later.
                timer = Random.Range(1f, 3f);
            }

            if (transform.position.x + 2 * Time.deltaTime < -18.5)
            {
                // Past the left edge, a -90 degree z rotation points transform.up along +x, back
                // toward the area; the other three checks do the same for their own edges.
                transform.rotation = Quaternion.Euler(0, 0, -90f);
            }

            if (transform.position.x - 2 * Time.deltaTime > 18.5)
            {
                transform.rotation = Quaternion.Euler(0, 0, 90f);
            }

            if (transform.position.y - 2 * Time.deltaTime < -13.5)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0f);
            }

            if (transform.position.y + 2 * Time.deltaTime > 13.5)
            {
                transform.rotation = Quaternion.Euler(0, 0, 180f);
            }
        }
        else
        {
            m_BoxCollider2D.isTrigger = true;
        }
       
    }
}
