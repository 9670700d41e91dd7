/*
 * Handles the player's held item: swinging the sword to gather resources, eating berries or meat,
 * placing buildings, shooting arrows, and removing resource nodes. Which item is held is kept as a
 * set of booleans that are all cleared except one, and the hand sprite is switched to match.
 * Update reads mouse and number-key input, polls the Animator's "Sword Swing" and "idle" states to
 * decide when hits land, and calls setNumber on the text object to add or spend resources. Other
 * components push the current meat, berry and wood counts in through the public setters; these
 * counts gate the item keys and the bow.
 */
using UnityEngine;

public class swingSword : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start; Update polls its layer-0 state by name, so "Sword Swing" and "idle" must
    /// exist as state names in the controller.
    /// </summary>
    private Animator animator;

    /// <summary>
    /// Centre of the circle used by the sword hits and by the remover; attackRange is that circle's
    /// radius in world units.
    /// </summary>
    public Transform attackPoint;
    public float attackRange = 0.5f;

    /// <summary>
    /// Only colliders on these layers are hit; each one the sword reaches must carry an
    /// updateResources component, because its updateResource is called directly.
    /// </summary>
    public LayerMask resourceLayers;

    /// <summary>
    /// Seconds spent in the swing state since the last repeat hit; it reaches 0.65 to trigger the
    /// next hit and is cleared in idle.
    /// </summary>
    private float timer;

    /// <summary>
    /// Bow cooldown clock, counting only while canShoot is false.
    /// </summary>
    private float timer2;

    public SpriteRenderer spriteRenderer;

    public Sprite holdingBerries;
    public Sprite holdingSwords;
    public Sprite holdingMeats;
    public Sprite holdingCampFire;
    public Sprite holdingWalls;
    public Sprite holdingTraps;
    public Sprite holdingSpikes;
    public Sprite holdingTrees;
    public Sprite holdingStones;
    public Sprite holdingBows;
    public Sprite holdingRemovers;

    /// <summary>
    /// Only one holding flag is meant to be true at a time; the player starts with the sword.
    /// </summary>
    private bool holdingSword = true;
    private bool holdingBerry;
    private bool holdingMeat;

    /// <summary>
    /// Public, so other components can select these items by setting a flag; the matching block in
    /// Update then switches the sprite and clears the other flags.
    /// </summary>
    public bool holdingWall;
    public bool holdingTrap;
    public bool holdingSpike;
    public bool holdingTree;
    public bool holdingStone;
    public bool holdingBow;
    public bool holdingRemover;

    /// <summary>
    /// When this is set, one bow is reported to AmountOfPlacedObjects, and key 4 can equip the bow.
    /// </summary>
    public bool canHoldBow;

    /// <summary>
    /// Copies of counts pushed in through the setters at the end of the class; they are only read
    /// here, never counted down.
    /// </summary>
    private int CurrentMeat;
    private int CurrentBerries;
    private int CurrentHealth = 15;
    private int CurrentHunger = 20;

    private int CurrentWood;

    public GameObject text; // Scorce text
    public GameObject health;
    
    public bool holdingFire;

    public GameObject Campfire;
    public Transform firePlacement;

    public GameObject Wall;
    public GameObject Trap;
    public GameObject Spike;
    public GameObject Tree;
    public GameObject Stone;

    public GameObject Arrow;

    /// <summary>
    /// False during the half-second after an arrow is fired.
    /// </summary>
    private bool canShoot = true;

    /// <summary>
    /// Chooses whether the most recently placed campfire shows the Fire or noFlame sprite.
    /// </summary>
    public bool isOnFire;

    public Sprite noFlame;
    public Sprite Fire;

    public GameObject placedGameObjects;

    /// <summary>
    /// Clone is the last campfire instantiated, and fireRenderer is its renderer; earlier campfires
    /// stop getting sprite updates once a new one is placed.
    /// </summary>
    private GameObject Clone;
    private SpriteRenderer fireRenderer;

    /// <summary>
    /// Makes the newMadeBow report happen once, even though canHoldBow stays true.
    /// </summary>
    private bool hasToldPlacedObjects;

    public bool overMaxHealth;
    public bool MaxHunger;
    /// <summary>
    /// hasStartingHitting is true while the swing animation plays; hasHit records that the first
    /// hit of the current swing has already landed.
    /// </summary>
    private bool hasStartingHitting;
    private bool hasHit;
    private int audio;
    private string auidoClip;
    /// <summary>
    /// True from mouse-down to mouse-up, so the bow cooldown can refire while the button is held.
    /// </summary>
    private bool mouseDown;

    // Use this for initialization
    void Start()
    {
        // The player starts holding the sword, which matches the initial holdingSword value.
        spriteRenderer.sprite = holdingSwords;
        animator = gameObject.GetComponent<Animator>();
        if(fireRenderer != null)
        {
            fireRenderer.sprite = noFlame;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Sent once, on the first frame canHoldBow is true.
        if(canHoldBow && !hasToldPlacedObjects)
        {
            placedGameObjects.GetComponent<AmountOfPlacedObjects>().newMadeBow(1);
            hasToldPlacedObjects = true;
        }
        // Holding the button with the bow fires one arrow every 0.5 s: a click at t=0 fires, the
        // cooldown ends at about t=0.5 and fires again right away, then again at t=1.0, and so on.
        if(!canShoot)
        {
            timer2 += Time.deltaTime;
            if (timer2 >= 0.5f)
            {
                timer2 = 0f;
                canShoot = true;
                if (mouseDown)
                {
                    // Checks the same 10-wood rule as the click branch further down, and charges
                    // the same price.
                    if (holdingBow && CurrentWood >= 10)
                    {
                        if (canShoot)
                        {
                            text.GetComponent<setNumber>().addTheNewWood(-10);
                            Instantiate(Arrow, firePlacement.position, transform.rotation);
                            canShoot = false;
                        }
                    }
                }
            }
        }
        //fire controller
        if(holdingFire)
        {
            // The selection blocks run in a fixed order, and each one clears every other flag. If
            // several public flags are set in the same frame, the first block in this order wins
            // and the later blocks are skipped.
            spriteRenderer.sprite = holdingCampFire;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = true;
            holdingWall = false;
            holdingSpike = false;
            holdingTrap = false;
            holdingStone = false;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = false;
        }

        //wall controller 
        if (holdingWall)
        {
            spriteRenderer.sprite = holdingWalls;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = true;
            holdingSpike = false;
            holdingTrap = false;
            holdingStone = false;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = false;
        }

        //trap controller
        if (holdingTrap)
        {
            spriteRenderer.sprite = holdingTraps;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = true;
            holdingSpike = false;
            holdingStone = false;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = false;
        }
        //spike controller
        if (holdingSpike)
        {
            spriteRenderer.sprite = holdingSpikes;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = false;
            holdingSpike = true;
            holdingStone = false;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = false;
        }
        //tree controller 
        if (holdingTree)
        {
            spriteRenderer.sprite = holdingTrees;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = false;
            holdingSpike = false;
            holdingStone = false;
            holdingTree = true;
            holdingBow = false;
            holdingRemover = false;
        }

        //stone controller 
        if (holdingStone)
        {
            spriteRenderer.sprite = holdingStones;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = false;
            holdingSpike = false;
            holdingStone = true;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = false;
        }

        //bow controller
        if (holdingBow)
        {
            spriteRenderer.sprite = holdingBows;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = false;
            holdingSpike = false;
            holdingStone = false;
            holdingTree = false;
            holdingBow = true;
            holdingRemover = false;
        }

        //remover controller
        if (holdingRemover)
        {
            // Selecting the remover only changes the sprite here; the objects are removed when the
            // player clicks.
            spriteRenderer.sprite = holdingRemovers;
            holdingBerry = false;
            holdingSword = false;
            holdingMeat = false;
            holdingFire = false;
            holdingWall = false;
            holdingTrap = false;

            holdingSpike = false;
            holdingStone = false;
            holdingTree = false;
            holdingBow = false;
            holdingRemover = true;
        }
        //sword controller
        if (timer >= 0.65f)
        {
            // While the swing state continues, every 0.65 s of it strikes everything in the circle
            // again for 1 each.
            timer = 0;
            //collider array is to take all the hits
            Collider2D[] hit = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, resourceLayers);
            foreach (Collider2D Resource in hit)
            {
                if (hit != null)
                {
                    Resource.GetComponent<updateResources>().updateResource(1);
                }
            }
        }
        // The first hit of a swing lands on the frame after the swing state is seen. If nothing is
        // in range, the check repeats every frame until something enters the circle or the swing
        // returns to idle.
        if(!hasHit && hasStartingHitting)
        {
            Collider2D[] hitCheck = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, resourceLayers);
            foreach (Collider2D Resource in hitCheck)
            {
                if (hitCheck != null)
                {
                    Resource.GetComponent<updateResources>().updateResource(1);
                    hasHit = true;
                }
            }
        }
        
        // Each held-item branch below runs in turn. Any branch that acts sets holdingSword back to
        // true, but the sword check has already run by then, so the same click never also starts a
        // swing.
        if (Input.GetMouseButtonDown(0))
        {
            mouseDown = true;
            if (holdingSword)
            {
                // Swinging only sets the animator parameter; hits come from the state polling
                // above.
                animator.SetBool("swingSword ", true);
            }
            if (holdingBerry)
            {
                // A berry gives 10 to haveEatenBerry and passes 2 to gainHunger, then returns
                // to the sword.
                if(!MaxHunger)
                {
                    spriteRenderer.sprite = holdingSwords;
                    holdingBerry = false;
                    holdingSword = true;
                    holdingMeat = false;
                    holdingFire = false;
                    holdingTrap = false;
                    holdingSpike = false;
                    holdingStone = false;
                    holdingTree = false;
                    holdingBow = false;
                    holdingRemover = false;
                    text.GetComponent<setNumber>().haveEatenBerry(10);
                    text.GetComponent<setNumber>().gainHunger(2);
                    audio = Random.Range(1, 3);
                    if (audio == 1)
                    {
                        auidoClip = "Eating 1";
                    }
                    else if (audio == 2)
                    {
                        auidoClip = "Eating 2";
                    }
                    FindObjectOfType<audioManger>().Play(auidoClip);
                }
            }
            if (holdingMeat)
            {
                // Meat is eaten unless overMaxHealth and MaxHunger are both true. It passes 20 to
                // haveEatenMeat, 2 to EatenMeat on the health object, and 1 to gainHunger.
                if (!overMaxHealth || !MaxHunger)
                {
                    spriteRenderer.sprite = holdingSwords;
                    holdingBerry = false;
                    holdingSword = true;
                    holdingMeat = false;
                    holdingFire = false;
                    holdingTrap = false;
                    holdingSpike = false;
                    holdingStone = false;
                    holdingTree = false;
                    holdingBow = false;
                    holdingRemover = false;
                    text.GetComponent<setNumber>().haveEatenMeat(20);
                    health.GetComponent<PlayerHealth>().EatenMeat(2);
                    text.GetComponent<setNumber>().gainHunger(1);
                    // Random.Range with int arguments excludes the upper bound, so this picks 1 or
                    // 2, one for each eating clip.
                    audio = Random.Range(1, 3);
                    if (audio == 1)
                    {
                        auidoClip = "Eating 1";
                    }
                    else if (audio == 2)
                    {
                        auidoClip = "Eating 2";
                    }
                    FindObjectOfType<audioManger>().Play(auidoClip);
                }
            }
            // A placement click spends resources by passing negative amounts to setNumber, spawns
            // the prefab at firePlacement, reports it to AmountOfPlacedObjects, and returns to the
            // sword. Costs are: campfire 50 wood and 25 stone, wall 50 wood, trap 50 wood and 25
            // stone, spike 25 wood and 50 stone.
            if (holdingFire)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingBow = false;
                holdingTree = false;
                holdingRemover = false;
                text.GetComponent<setNumber>().addTheNewStone(-25);
                text.GetComponent<setNumber>().addTheNewWood(-50);
                Clone = Instantiate(Campfire, firePlacement.position, transform.rotation);
                // Later frames use this renderer to show the flame state of this newest campfire.
                fireRenderer = Clone.GetComponent<SpriteRenderer>();
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedCampfire(1);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");
            }
            if(holdingWall)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingWall = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingTree = false;
                holdingBow = false;
                holdingRemover = false;
                text.GetComponent<setNumber>().addTheNewWood(-50);
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedWall(1);
                Instantiate(Wall, firePlacement.position, transform.rotation);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");
            }
            if(holdingTrap)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingWall = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingTree = false;
                holdingBow = false;
                holdingRemover = false;
                text.GetComponent<setNumber>().addTheNewWood(-50);
                text.GetComponent<setNumber>().addTheNewStone(-25);
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedTrap(1);
                Instantiate(Trap, firePlacement.position, transform.rotation);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");

            }
            if (holdingSpike)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingWall = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingTree = false;
                holdingBow = false;
                holdingRemover = false;
                text.GetComponent<setNumber>().addTheNewWood(-25);
                text.GetComponent<setNumber>().addTheNewStone(-50);
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedSpike(1);
                Instantiate(Spike, firePlacement.position, transform.rotation);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");
            }
            if (holdingTree)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingWall = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingTree = false;
                holdingBow = false;
                holdingRemover = false;
                // A placed tree costs 250 wood and a placed stone costs 250 stone. Both spawn with
                // no rotation, while the other placed objects take the player's rotation.
                text.GetComponent<setNumber>().addTheNewWood(-250);
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedTree(1);
                Instantiate(Tree, firePlacement.position, Quaternion.identity);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");
            }
            if (holdingStone)
            {
                spriteRenderer.sprite = holdingSwords;
                holdingBerry = false;
                holdingSword = true;
                holdingMeat = false;
                holdingFire = false;
                holdingWall = false;
                holdingTrap = false;
                holdingSpike = false;
                holdingStone = false;
                holdingTree = false;
                holdingBow = false;
                holdingRemover = false;
                text.GetComponent<setNumber>().addTheNewStone(-250);
                placedGameObjects.GetComponent<AmountOfPlacedObjects>().newPlacedStone(1);
                Instantiate(Stone, firePlacement.position, Quaternion.identity);
                FindObjectOfType<audioManger>().Play("Placing Gameobject");
            }
            // The arrow takes the player's rotation and costs 10 wood. Clearing canShoot starts
            // the 0.5 s cooldown handled at the top of Update.
            if(holdingBow)
            {
                if(CurrentWood >= 10)
                {
                    if(canShoot)
                    {
                        text.GetComponent<setNumber>().addTheNewWood(-10);
                        Instantiate(Arrow, firePlacement.position, transform.rotation);
                        canShoot = false;
                    }
                }
            }
            // Destroys each collider in the circle tagged Stone, Wood or berryBush. Every object
            // destroyed calls destroyRemover, so two rocks in range cost 400 stone and report two
            // removers. After the first removal the held item is already the sword.
            if(holdingRemover)
            {
                Collider2D[] hitRemover = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, resourceLayers);
                foreach (Collider2D remover in hitRemover)
                {
                    if (hitRemover != null)
                    {
                        if(remover.gameObject.tag == "Stone")
                        {
                            Destroy(remover.gameObject);
                            destroyRemover();
                        }
                        else if(remover.gameObject.tag == "Wood")
                        {
                            Destroy(remover.gameObject);
                            destroyRemover();
                        }
                        else if(remover.gameObject.tag == "berryBush")
                        {
                            Destroy(remover.gameObject);
                            destroyRemover();
                        }
                    }
                }
            }
        }

        // Runs every frame, so a change to isOnFire shows on the newest campfire in the next
        // Update.
        if (!isOnFire)
        {
            if (fireRenderer != null)
            {
                fireRenderer.sprite = noFlame;
            }
        }
        else
        {
            if (fireRenderer != null)
            {
                fireRenderer.sprite = Fire;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {

            // Clearing the bool lets the animator leave the swing. Clearing mouseDown stops the
            // bow from refiring automatically.
            animator.SetBool("swingSword ", false);
            mouseDown = false;


        }

        // The swing clock only runs while the sword is held. Reaching idle resets the clock and
        // both hit flags, so the next swing can land a first hit again.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Sword Swing") && holdingSword)
        {
            timer += Time.deltaTime;
            hasStartingHitting = true;
        }else if(animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            timer = 0;
            hasStartingHitting = false;
            hasHit = false;
        }
        if (Input.GetKeyDown("1"))
        {
            holdSword();
        }
        if (Input.GetKeyDown("2"))
        {
            // The 10-berry and 20-meat thresholds match the amounts passed to haveEatenBerry and
            // haveEatenMeat. Food can only be picked up when the animator is idle, not in the
            // middle of a swing.
            if (CurrentBerries >= 10)
            {
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                {
                    holdBerry();
                }
            }
        }
        if (Input.GetKeyDown("3"))
        {
            if (CurrentMeat >= 20)
            {
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                {
                    holdMeat();
                }
            }
        }
        // The bow can only be equipped when idle, and only after canHoldBow has been set by
        // another component.
        if (Input.GetKeyDown("4"))
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
            {
                if (canHoldBow)
                {
                    holdBow();
                }
            }
        }
    }

    /// <summary>
    /// Key 1 equips the sword at any time, even mid-swing.
    /// </summary>
    void holdSword()
    {
        spriteRenderer.sprite = holdingSwords;
        holdingBerry = false;
        holdingSword = true;
        holdingMeat = false;
        holdingFire = false;
        holdingWall = false;
        holdingTrap = false;
        holdingSpike = false;
        holdingStone = false;
        holdingTree = false;
        holdingBow = false;
        holdingRemover = false;
    }

    void holdBerry()
    {
        spriteRenderer.sprite = holdingBerries;
        holdingBerry = true;
        holdingSword = false;
        holdingMeat = false;
        holdingFire = false;
        holdingTrap = false;
        holdingWall = false;
        holdingSpike = false;
        holdingStone = false;
        holdingTree = false;
        holdingBow = false;
        holdingRemover = false;
    }

    void holdMeat()
    {
        spriteRenderer.sprite = holdingMeats;
        holdingBerry = false;
        holdingSword = false;
        holdingMeat = true;
        holdingFire = false;
        holdingTrap = false;
        holdingWall = false;
        holdingSpike = false;
        holdingStone = false;
        holdingTree = false;
        holdingBow = false;
        holdingRemover = false;
    }

    void holdBow()
    {
        spriteRenderer.sprite = holdingBows;
        holdingBerry = false;
        holdingSword = false;
        holdingMeat = false;
        holdingFire = false;
        holdingTrap = false;
        holdingWall = false;
        holdingSpike = false;
        holdingStone = false;
        holdingTree = false;
        holdingBow = true;
        holdingRemover = false;
    }
    /// <summary>
    /// Called once per object the remover destroys. It charges 200 stone, reports one remover to
    /// AmountOfPlacedObjects, and returns the hand to the sword.
    /// </summary>
    void destroyRemover()
    {
        spriteRenderer.sprite = holdingSwords;
        holdingBerry = false;
        holdingSword = true;
        holdingMeat = false;
        holdingFire = false;
        holdingWall = false;
        holdingTrap = false;
        holdingSpike = false;
        holdingStone = false;
        holdingTree = false;
        holdingBow = false;
        holdingRemover = false;

        text.GetComponent<setNumber>().addTheNewStone(-200);
        placedGameObjects.GetComponent<AmountOfPlacedObjects>().newMadeRemover(1);
    }

    /// <summary>
    /// These setters are the only way the local counts change, so the key thresholds and the bow's
    /// wood check depend on the caller keeping them current.
    /// </summary>
    public void setMeat(int currentMeat)
    {
        CurrentMeat = currentMeat;
    }
    public void setBerries(int currentBerries)
    {
        CurrentBerries = currentBerries;
    }
    public void setHealth(int currentHealth)
    {
        CurrentHealth = currentHealth;
    }
    public void setHunger(int currentHunger)
    {
        CurrentHunger = currentHunger;
    }
    public void setWood(int currentWood)
    {
        CurrentWood = currentWood;
    }
}
