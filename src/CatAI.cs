/*
 * Drives a cat that wanders along its local right axis, turning at random intervals and at the
 * area's edges. At night or after being hit, it heads straight for the player instead. It handles
 * traps as AI does: an overlapped trap showing the Trap sprite stops it and turns its collider
 * into a trigger.
 */
using UnityEngine;

public class CatAI : MonoBehaviour
{
    public Transform player;
    public Transform cat;

    public float timerMax = 4f;
    public float timer;
    public bool isNight;
    public bool isHit;

    public bool isInTrap;
    GameObject trap;
    bool trapActive;
    public Sprite Trap;
    BoxCollider2D m_BoxCollider2D;

    private void Start()
    {
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
        m_BoxCollider2D = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

        if (trap != null && trap.GetComponent<SpriteRenderer>().sprite == Trap)
        {
            trapActive = true;
        }

        if (!isInTrap || !trapActive)
        {
            m_BoxCollider2D.isTrigger = false;
            if (isNight || isHit)
            {
                // Points the right axis from cat to player each frame; the edge checks below are
                // skipped while chasing.
                transform.right = player.position - cat.position;
                Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
                // Viewport coordinates run 0–1 across the camera view and z is positive in front
                // of it, so the cat only closes in while visible to Camera.main.
                bool onScreen = screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1;
                if (onScreen)
                {
                    transform.position += transform.right * 2.2f * Time.deltaTime;
                }
            }
            else
            {
                timer += Time.deltaTime;
                transform.position += transform.right * 2 * Time.deltaTime;

                if (timer >= timerMax)
                {
                    transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
                    // With timerMax 4, restarting at 1–3 makes the next turn come 1 to 3 seconds
                    // later.
                    timer = Random.Range(1f, 3f);
                }

                if (transform.position.x + 2 * Time.deltaTime < -18.5)
                {
                    // Rotations here differ from AI's because motion uses transform.right: 0
                    // degrees faces +x, 90 faces +y, 180 faces -x, -90 faces -y.
                    transform.rotation = Quaternion.Euler(0, 0, 0f);
                }

                if (transform.position.x - 2 * Time.deltaTime > 18.5)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180f);
                }

                if (transform.position.y - 2 * Time.deltaTime < -13.5)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 90f);
                }

                if (transform.position.y + 2 * Time.deltaTime > 13.5)
                {
                    transform.rotation = Quaternion.Euler(0, 0, -90f);
                }
            }
        }
        else
        {
            m_BoxCollider2D.isTrigger = true;
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Trap")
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
}
