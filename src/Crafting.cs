/*
 * Each frame, this sets each of eight crafting slots to its item icon or a question mark. It
 * compares the stone and wood counts, the level flags and the placed or crafted flags against
 * fixed costs, and stores each result in a private flag. Counts arrive through setStone and
 * setWood, and LevelBar writes the level flags every frame. The craft methods read only the
 * private flags, so a call reflects the last Update. On success, a craft method sets the matching
 * holding flag on the player's swingSword component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Crafting : MonoBehaviour
{
    public GameObject player;

    /// <summary>
    /// Totals used by every cost check. This class never lowers them; Bows spends wood through the
    /// BerryText counter instead.
    /// </summary>
    public int CurrentStone;
    public int CurrentWood;

    public Sprite questionMark;
    public Sprite campfire;
    public Sprite Wall;
    public Sprite trap;
    public Sprite spike;
    public Sprite Tree;
    public Sprite Stone;
    public Sprite Bow;
    public Sprite Remover;

    /// <summary>
    /// Recomputed on every Update. The craft methods trust these without checking costs again.
    /// </summary>
    private bool isAbleToCraftCampfire;
    private bool isAbleToCraftWall;
    private bool isAbleToCraftTrap;
    private bool isAbleToCraftSpike;
    private bool isAbleToCraftTree;
    private bool isAbleToCraftStone;
    private bool isAbleToCraftBow;
    private bool isAbleToCraftRemover;

    /// <summary>
    /// Slot pairs: each Image shows the icon and its Transform is scaled, 0.4 when locked and
    /// between 0.7 and 1 when unlocked.
    /// </summary>
    public Image spriteRenderer;
    public Transform sprite;
    public Image spriteRenderer2;
    public Transform sprite2;
    public Image spriteRenderer3;
    public Transform sprite3;
    public Image spriteRenderer4;
    public Transform sprite4;
    public Image spriteRenderer5;
    public Transform sprite5;
    public Image spriteRenderer6;
    public Transform sprite6;
    public Image spriteRenderer7;
    public Transform sprite7;
    public Image spriteRenderer8;
    public Transform sprite8;

    /// <summary>
    /// Only read here. While one is set, its slot stays locked whatever the resources.
    /// </summary>
    public bool maxSpikesPlaced;
    public bool maxTrapsPlaced;
    public bool maxWallsPlaced;
    public bool maxCampfiresPlaced;
    public bool maxTreesPlaced;
    public bool maxStonesPlaced;

    /// <summary>
    /// While either flag is set, its slot shows the question mark, making these one-time crafts.
    /// </summary>
    public bool BowCrafted;
    public bool RemoverCrafted;

    /// <summary>
    /// Level gates copied in by LevelBar. isRightLevel unlocks Tree and Stone, isRightLevel2
    /// unlocks Bow and Remover, and isRightLevel3 unlocks Trap and Spike.
    /// </summary>
    public bool isRightLevel;
    public bool isRightLevel2;
    public bool isRightLevel3;

    private GameObject Text2;

    void Update()
    {
        // Shrinks any slot still showing the question mark from the previous frame; the item
        // checks below then set the final sprite and scale.
        if (spriteRenderer.sprite == questionMark)
        {
            sprite.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer2.sprite == questionMark)
        {
            sprite2.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer3.sprite == questionMark)
        {
            sprite3.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer4.sprite == questionMark)
        {
            sprite4.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer5.sprite == questionMark)
        {
            sprite5.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer6.sprite == questionMark)
        {
            sprite6.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer7.sprite == questionMark)
        {
            sprite7.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (spriteRenderer8.sprite == questionMark)
        {
            sprite8.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        // && binds tighter than ||, so this branch catches only both resources short, or the cap
        // reached. With stone 30 and wood 10, neither this test nor the next holds, so the else
        // branch locks the slot.
        if (CurrentStone < 25 && CurrentWood < 50 || maxCampfiresPlaced)
        {
            spriteRenderer.sprite = questionMark;
            isAbleToCraftCampfire = false;
            sprite.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if (CurrentStone > 24 && CurrentWood > 49)
        {
            if(!maxCampfiresPlaced)
            {
                spriteRenderer.sprite = campfire;
                isAbleToCraftCampfire = true;
                sprite.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            // Reached when exactly one resource meets its cost, e.g. stone 30 and wood 10.
            spriteRenderer.sprite = questionMark;
            isAbleToCraftCampfire = false;
            sprite.localScale = new Vector3(0.4f, 0.4f, 1);
        }

        // Walls cost only wood, so one comparison decides the slot and no fallback branch is
        // needed.
        if(CurrentWood < 50 || maxWallsPlaced)
        {
            spriteRenderer2.sprite = questionMark;
            isAbleToCraftWall = false;
            sprite2.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if(!maxWallsPlaced)
        {
            spriteRenderer2.sprite = Wall;
            isAbleToCraftWall = true;
            sprite2.localScale = new Vector3(1, 1, 1);
        }

        // Uses the campfire's 25 stone and 50 wood thresholds, plus the third level gate.
        if (CurrentStone < 25 && CurrentWood < 50 || maxTrapsPlaced || !isRightLevel3)

        {
            spriteRenderer3.sprite = questionMark;
            isAbleToCraftTrap = false;
            sprite3.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if (CurrentStone > 24 && CurrentWood > 49)
        {
            if(!maxTrapsPlaced && isRightLevel3)
            {
                spriteRenderer3.sprite = trap;
                isAbleToCraftTrap = true;
                sprite3.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            // Covers one resource short while the other suffices, such as wood 60 with stone 10.
            spriteRenderer3.sprite = questionMark;
            isAbleToCraftTrap = false;
            sprite3.localScale = new Vector3(0.4f, 0.4f, 1);
        }

        // Spikes swap the campfire costs to 50 stone and 25 wood; their icon shows at 0.8.
        if (CurrentStone < 50 && CurrentWood < 25 || maxSpikesPlaced || !isRightLevel3)
        {
            spriteRenderer4.sprite = questionMark;
            isAbleToCraftSpike = false;
            sprite4.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if (CurrentStone > 49 && CurrentWood > 24 && isRightLevel3)
        {
            if(!maxSpikesPlaced)
            {
                spriteRenderer4.sprite = spike;
                isAbleToCraftSpike = true;
                sprite4.localScale = new Vector3(0.8f, 0.8f, 1);
            }
        }
        else
        {
            spriteRenderer4.sprite = questionMark;
            isAbleToCraftSpike = false;
            sprite4.localScale = new Vector3(0.4f, 0.4f, 1);
        }

        if(CurrentWood < 250 || maxTreesPlaced || !isRightLevel)
        {
            spriteRenderer5.sprite = questionMark;
            isAbleToCraftTree = false;
            sprite5.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if(!maxTreesPlaced && isRightLevel)
        {
            spriteRenderer5.sprite = Tree;
            isAbleToCraftTree = true;
            sprite5.localScale = new Vector3(1, 1, 1);
        }

        // Needs 250 stone and the first level gate.
        if (CurrentStone < 250 || maxStonesPlaced || !isRightLevel)
        {
            spriteRenderer6.sprite = questionMark;
            isAbleToCraftStone = false;
            sprite6.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if (!maxStonesPlaced && isRightLevel)
        {
            spriteRenderer6.sprite = Stone;
            isAbleToCraftStone = true;
            sprite6.localScale = new Vector3(0.8f, 0.8f, 1);
        }

        // The bow needs 200 wood and the second level gate.
        if (CurrentWood < 200 || BowCrafted || !isRightLevel2)
        {
            spriteRenderer7.sprite = questionMark;
            isAbleToCraftBow = false;
            sprite7.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if(!BowCrafted && isRightLevel2)
        {
            spriteRenderer7.sprite = Bow;
            isAbleToCraftBow = true;
            sprite7.localScale = new Vector3(0.7f, 0.7f, 1);
        }

        // The remover needs 200 stone and the second level gate.
        if (CurrentStone < 200 || RemoverCrafted || !isRightLevel2)
        {
            spriteRenderer8.sprite = questionMark;
            isAbleToCraftRemover = false;
            sprite8.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        else if(!RemoverCrafted && isRightLevel2)
        {
            spriteRenderer8.sprite = Remover;
            isAbleToCraftRemover = true;
            sprite8.localScale = new Vector3(0.7f, 0.7f, 1);
        }
    }

    /// <summary>
    /// Does nothing unless Update last found the item craftable, and deducts no resources.
    /// </summary>
    public void campFire()
    {
        if(isAbleToCraftCampfire)
            player.GetComponent<swingSword>().holdingFire = true;
    }
    public void Trap()
    {
        if(isAbleToCraftTrap)
             player.GetComponent<swingSword>().holdingTrap = true;
    }
    public void Walls()
    {
        if (isAbleToCraftWall)
            player.GetComponent<swingSword>().holdingWall = true;
    }
    public void Spikes()
    {
        if (isAbleToCraftSpike)
            player.GetComponent<swingSword>().holdingSpike = true;
    }
    public void Trees()
    {
        if (isAbleToCraftTree)
            player.GetComponent<swingSword>().holdingTree = true;
    }
    public void Stones()
    {
        if (isAbleToCraftStone)
            player.GetComponent<swingSword>().holdingStone = true;
    }
    /// <summary>
    /// The only craft here that spends resources: it passes -200 to addTheNewWood on BerryText,
    /// then sets both holding and canHoldBow on the player.
    /// </summary>
    public void Bows()
    {
        if (isAbleToCraftBow)

        {
            // GameObject.Find searches the scene on every call and returns null when BerryText is
            // absent or inactive.
            Text2 = GameObject.Find("BerryText");
            Text2.GetComponent<setNumber>().addTheNewWood(-200);
            player.GetComponent<swingSword>().holdingBow = true;
            player.GetComponent<swingSword>().canHoldBow = true;
 
        }
    }
    public void Removers()
    {
        if (isAbleToCraftRemover)
            player.GetComponent<swingSword>().holdingRemover = true;
    }

    /// <summary>
    /// Overwrites the stone total; the slots reflect it on the next Update.
    /// </summary>
    public void setStone(int currentStone)
    {
        this.CurrentStone = currentStone;
    }

    public void setWood(int currentWood)
    {
        this.CurrentWood = currentWood;
    }

}
