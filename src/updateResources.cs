/*
 * Makes a hittable object react to being struck, chosen by the tag of its Resource object. Berry
 * bushes, stones and trees add to the matching counter on setNumber. Sheep and cats lose health,
 * and when it runs out they give meat, add to a Challenge tally, and teleport off screen with
 * their health restored. Walls, campfires, traps and spikes share one damage pool and are
 * destroyed at zero, refunding resources and lowering the count in AmountOfPlacedObjects. Touching
 * a spike also damages animals, once on contact and again on a timer.
 */
using UnityEngine;

public class updateResources : MonoBehaviour
{
    public GameObject text;
    public GameObject Resource;
    /// <summary>
    /// Starting health for sheep, for cats, and for every placed structure; each hit normally
    /// removes 1, so a sheep falls on the 5th hit, a cat on the 10th and a wall on the 20th.
    /// </summary>
    public int maxHealth = 5;
    public int maxHealthForCat = 10;
    public int maxHealthForWall = 20;
    /// <summary>
    /// One pool is shared by walls, campfires, traps and spikes, all starting at maxHealthForWall.
    /// </summary>
    private int currentHealth;
    private int currentHealthForWall;
    private int currentHealthForCat;

    public GameObject placedObjectinfo;

    public GameObject Text2;

    /// <summary>
    /// Seconds spent touching a spike since the last damage tick.
    /// </summary>
    private float timer;
    public float timerMax = 1;

    private bool isCollidingWithSpike;

    public GameObject challenge;
    public int audio;
    private string auidoClip;
    private GameObject fireController;

    private SpriteRenderer m_SpriteRenderer;
    public Sprite setTrap;

    // Use this for initialization
    void Start()
    {
        currentHealth = maxHealth;

        currentHealthForCat = maxHealthForCat;

        currentHealthForWall = maxHealthForWall;

        // Only traps fetch their renderer, and only the Trap branch reads it, to choose a hit
        // sound.
        if(Resource.tag == "Trap")
        {
            m_SpriteRenderer = GetComponent<SpriteRenderer>();
        }
    }

    private void Update()
    {
        // While an animal stays on a spike it loses 1 health every timerMax seconds. With the
        // default of 1, a sheep with 5 health dies 4 seconds after the contact hit.
        if (isCollidingWithSpike)
        {
            timer += Time.deltaTime;
        }
        if(timer >= timerMax)
        {
            TakeDamage();
            timer = 0;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Contact deals one hit immediately, before the repeating timer starts.
        if (collision.gameObject.tag == "Spike")
        {
            TakeDamage();
            isCollidingWithSpike = true;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Spike")
        {
            isCollidingWithSpike = false;
            // Resetting here means the next contact begins a full interval, not a partial one left
            // over from the last.
            timer = 0;
        }
    }

    /// <summary>
    /// Each tag branch is a separate check, so on a single object only the branch for its tag runs.
    /// The amount comes from swingSword, which always passes 1.
    /// </summary>
    public void updateResource(int updateResource)
    {
        if (Resource.tag == "berryBush")
        {
            //Update berryBush
            audio = Random.Range(1, 3);
            if (audio == 1)
            {
                auidoClip = "Hitting bush 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hitting bush 2";
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
            text.GetComponent<setNumber>().addTheNewBerry(updateResource);
        }
        if (Resource.tag == "Stone")
        {
             // Stone and wood are credited through the object found by the name "BerryText", while
             // berries use the assigned text field.
             Text2 = GameObject.Find("BerryText"); 
            //Update Stone
            Text2.GetComponent<setNumber>().addTheNewStone(updateResource);
            // The int overload excludes the upper bound, giving 1 to 4, one value for each of the
            // four clips.
            audio = Random.Range(1, 5);
            if (audio == 1)
            {
                auidoClip= "Stone hit 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Stone hit 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Stone hit 3";
            }
            else if (audio == 4)
            {
                auidoClip = "Stone hit 4";
            }

            FindObjectOfType<audioManger>().Play(auidoClip);
        }
        if (Resource.tag == "Wood")
        {
            //Update Wood
            Text2 = GameObject.Find("BerryText");
            Text2.GetComponent<setNumber>().addTheNewWood(updateResource);
            audio = Random.Range(1, 5);
            if (audio == 1)
            {
                auidoClip = "Hit Tree 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hit Tree 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Hit Tree 3";
            }
            else if (audio == 4)
            {
                auidoClip = "Hit Tree 4";
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
        }
        if (Resource.tag == "Sheep")
        {
            //Update Sheep
            currentHealth -= updateResource;
            Resource.GetComponent<AI>().isHit = true;

            audio = Random.Range(1, 4);
            if (audio == 1)
            {
                auidoClip = "Hitting animal 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hitting animal 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Hitting animal 3";
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
            if (currentHealth <= 0)
            {
                die();
            }
        }
        if (Resource.tag == "Cat")
        {
            // Uses its own pool and the CatAI component, but otherwise works the same as the sheep
            // branch.
            currentHealthForCat -= updateResource;

            Resource.GetComponent<CatAI>().isHit = true;

            audio = Random.Range(1, 4);
            if (audio == 1)
            {
                auidoClip = "Hitting animal 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hitting animal 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Hitting animal 3";
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
            if (currentHealthForCat <= 0)
            {
                deadCat();
            }
        }
        if (Resource.tag == "Wall")
        {

            currentHealthForWall -= updateResource;
            audio = Random.Range(1, 5);
            if (audio == 1)
            {
                auidoClip = "Hit Tree 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hit Tree 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Hit Tree 3";
            }
            else if (audio == 4)
            {
                auidoClip = "Hit Tree 4";
            }

            FindObjectOfType<audioManger>().Play(auidoClip);
            if (currentHealthForWall <= 0)
            {
                Text2 = GameObject.Find("BerryText");
                // The refund on destruction equals what swingSword charges to place the object: a
                // wall returns 50 wood, campfires and traps return 50 wood and 25 stone, spikes
                // return 25 wood and 50 stone.
                Text2.GetComponent<setNumber>().addTheNewWood(50);
                placedObjectinfo = GameObject.Find("PlacedObjectsInfo");
                placedObjectinfo.GetComponent<AmountOfPlacedObjects>().newPlacedWall(-1);
                Destroy(gameObject);    
            }
        }
        if (Resource.tag == "Campfire")
        {
            audio = Random.Range(1, 5);
            if (audio == 1)
            {
                auidoClip = "Hit Tree 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Hit Tree 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Hit Tree 3";
            }
            else if (audio == 4)
            {
                auidoClip = "Hit Tree 4";
            }

            FindObjectOfType<audioManger>().Play(auidoClip);
            currentHealthForWall -= updateResource;
            if (currentHealthForWall <= 0)
            {
                Text2 = GameObject.Find("BerryText");
                Text2.GetComponent<setNumber>().addTheNewWood(50);
                Text2.GetComponent<setNumber>().addTheNewStone(25);
                placedObjectinfo = GameObject.Find("PlacedObjectsInfo");
                placedObjectinfo.GetComponent<AmountOfPlacedObjects>().newPlacedCampfire(-1);
                fireController = GameObject.Find("fireController");
                // Destroying a campfire turns off the fire flag on the object named
                // "fireController".
                fireController.GetComponent<reFlame>().fireIsActive = false;
                Destroy(gameObject);
            }
        }

        if (Resource.tag == "Trap")
        {
            // A trap that is showing the setTrap sprite plays the bush sounds; any other sprite
            // plays the tree sounds.
            if(m_SpriteRenderer.sprite == setTrap)
            {
                audio = Random.Range(1, 3);
                if (audio == 1)
                {
                    auidoClip = "Hitting bush 1";
                }
                else if (audio == 2)
                {
                    auidoClip = "Hitting bush 2";
                }
            }
            else
            {
                audio = Random.Range(1, 5);
                if (audio == 1)
                {
                    auidoClip = "Hit Tree 1";
                }
                else if (audio == 2)
                {
                    auidoClip = "Hit Tree 2";
                }
                else if (audio == 3)
                {
                    auidoClip = "Hit Tree 3";
                }
                else if (audio == 4)
                {
                    auidoClip = "Hit Tree 4";
                }
            }
            FindObjectOfType<audioManger>().Play(auidoClip);
            currentHealthForWall -= updateResource;
            if (currentHealthForWall <= 0)
            {
                Text2 = GameObject.Find("BerryText");
                Text2.GetComponent<setNumber>().addTheNewWood(50);
                Text2.GetComponent<setNumber>().addTheNewStone(25);
                placedObjectinfo = GameObject.Find("PlacedObjectsInfo");
                placedObjectinfo.GetComponent<AmountOfPlacedObjects>().newPlacedTrap(-1);
                Destroy(gameObject);
            }
        }
        if(Resource.tag == "Spike")
        {
            currentHealthForWall -= updateResource;
            audio = Random.Range(1, 5);
            if (audio == 1)
            {
                auidoClip = "Stone hit 1";
            }
            else if (audio == 2)
            {
                auidoClip = "Stone hit 2";
            }
            else if (audio == 3)
            {
                auidoClip = "Stone hit 3";
            }
            else if (audio == 4)
            {
                auidoClip = "Stone hit 4";
            }

            FindObjectOfType<audioManger>().Play(auidoClip);
            if (currentHealthForWall <= 0)
            {
                Text2 = GameObject.Find("BerryText");
                Text2.GetComponent<setNumber>().addTheNewWood(25);
                Text2.GetComponent<setNumber>().addTheNewStone(50);
                placedObjectinfo = GameObject.Find("PlacedObjectsInfo");
                placedObjectinfo.GetComponent<AmountOfPlacedObjects>().newPlacedSpike(-1);
                Destroy(gameObject);
            }
        }
    }



    /// <summary>
    /// Sets isHit back to false, counts one cat toward the challenge, moves the cat, gives 40 meat,
    /// and refills both animal pools so the same object can be hunted again.
    /// </summary>
    void deadCat()
    {
        challenge.GetComponent<Challenge>().setCat(1);
        Resource.GetComponent<CatAI>().isHit = false;

        teleport();
        text.GetComponent<setNumber>().addTheNewMeat(40);

        currentHealth = maxHealth;

        currentHealthForCat = maxHealthForCat;
    }

    /// <summary>
    /// Works the same as deadCat but counts a sheep. Both reset the sheep and cat pools, whichever
    /// animal died.
    /// </summary>
    void die()
    {
        Resource.GetComponent<AI>().isHit = false;
        challenge.GetComponent<Challenge>().setSheep(1);
        teleport();
        text.GetComponent<setNumber>().addTheNewMeat(40);

        currentHealth = maxHealth;

        currentHealthForCat = maxHealthForCat;
    }
    /// <summary>
    /// Spike damage only affects cats and sheep; on any other tag it does nothing.
    /// </summary>
    void TakeDamage()
    {
        if(Resource.tag == "Cat")
        {
            currentHealthForCat--;

            Resource.GetComponent<CatAI>().isHit = true;

            if (currentHealthForCat <= 0)
            {
                deadCat();
            }

        }else if(Resource.tag == "Sheep")
        {
            currentHealth--;

            Resource.GetComponent<AI>().isHit = true;

            if(currentHealth <= 0)
            {
                die();
            }
        }
    }

    void teleport()
    {
        // Picks a random point with x from -18 to 18 and y from -13 to 13. Keeping z at -0.1 means
        // a point in front of the camera fails only the x and y range tests.
        transform.position = new Vector3(Random.Range(-18f, 18f), Random.Range(-13f, 13f), -0.1f);

        var viewPos = Camera.main.WorldToViewportPoint(transform.position);

        // A point counts as visible when it is in front of the main camera and strictly inside the
        // 0 to 1 viewport range on both axes. The method calls itself again until it picks a point
        // off screen.
        bool isVisible = viewPos.z > 0 && viewPos.x > 0 && viewPos.x < 1 && viewPos.y > 0 && viewPos.y < 1;

        if (isVisible)
        {
            teleport();
        }
    }
}
