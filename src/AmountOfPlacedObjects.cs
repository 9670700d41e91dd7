/*
 * Keeps signed counts of placed traps, spikes, trees, stones, walls and campfires, and of crafted
 * bows and removers, each beside its own maximum. The newPlaced and newMade methods add a delta to
 * one count. Spike, wall and campfire deltas are also forwarded to Challenge. Every frame, Update
 * copies each count and maximum into its UI Text and sets the matching flag on the Crafting
 * component of the crafting object. Those flags are refreshed there rather than in the add
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmountOfPlacedObjects : MonoBehaviour
{
    /// <summary>
    /// Each max is compared with its count in Update; editing one in the Inspector changes both the
    /// shown limit and when the Crafting flag turns on.
    /// </summary>
    public int maxPlacedTraps = 3;
    public int placedTraps;
    public int maxPlacedSpikes = 3;
    public int placedSpikes;
    public int maxPlacedTrees = 1;
    public int placedTrees;

    public int maxPlacedStones = 1;
    public int placedStones;
    public int maxPlacedWalls = 3;
    public int placedWalls;

    public int maxPlacedCampfire = 1;
    public int placedCampfire;

    public int maxCraftedBow = 1;
    public int craftedBow;

    public int maxCraftedRemover = 2;
    public int craftedRemover;

    public Text AmountOfTraps, MaxAmountOfTraps;
    public Text AmountOfSpikes, MaxAmountOfSpikes;
    public Text AmountOfTrees, MaxAmountOfTrees;

    public Text AmountOfStones, MaxAmountOfStones;
    public Text AmountOfWalls, MaxAmountOfWalls;

    public Text AmountOfCampfires, MaxAmountOfCampfires;

    public Text AmountOfCraftedBows, MaxAmountOfCraftedBows;

    public Text AmountOfCraftedRemovers, MaxAmountOfCraftedRemovers;

    public GameObject challenge;

    public GameObject crafting;

    // Update is called once per frame
    void Update()
    {


        // ToString("0") writes the integer with no group separators, so 3 shows as "3" and -1 as
        // "-1".
        MaxAmountOfTraps.text = maxPlacedTraps.ToString("0");
        AmountOfTraps.text = placedTraps.ToString("0");

        MaxAmountOfSpikes.text = maxPlacedSpikes.ToString("0");
        AmountOfSpikes.text = placedSpikes.ToString("0");

        MaxAmountOfStones.text = maxPlacedStones.ToString("0");
        AmountOfStones.text = placedStones.ToString("0");
        MaxAmountOfTrees.text = maxPlacedTrees.ToString("0");
        AmountOfTrees.text = placedTrees.ToString("0");

        MaxAmountOfWalls.text = maxPlacedWalls.ToString("0");
        AmountOfWalls.text = placedWalls.ToString("0");

        MaxAmountOfCampfires.text = maxPlacedCampfire.ToString("0");
        AmountOfCampfires.text = placedCampfire.ToString("0");

        MaxAmountOfCraftedBows.text = maxCraftedBow.ToString("0");
        AmountOfCraftedBows.text = craftedBow.ToString("0");

        MaxAmountOfCraftedRemovers.text = maxCraftedRemover.ToString("0");
        AmountOfCraftedRemovers.text = craftedRemover.ToString("0");

        // The flag is true only on exact equality: with maxPlacedTraps 3, a count of 3 sets it,
        // while 2 or 4 clears it.
        if(placedTraps == maxPlacedTraps)
        {
            // GetComponent runs again for each flag every frame, so the crafting object needs a
            // Crafting component at all times or this line throws.
            crafting.GetComponent<Crafting>().maxTrapsPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxTrapsPlaced = false;
        }

        if (placedSpikes == maxPlacedSpikes)
        {
            crafting.GetComponent<Crafting>().maxSpikesPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxSpikesPlaced = false;
        }

        if (placedStones == maxPlacedStones)
        {
            crafting.GetComponent<Crafting>().maxStonesPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxStonesPlaced = false;
        }

        if (placedTrees == maxPlacedTrees)
        {
            crafting.GetComponent<Crafting>().maxTreesPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxTreesPlaced = false;
        }

        if (placedWalls == maxPlacedWalls)
        {
            crafting.GetComponent<Crafting>().maxWallsPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxWallsPlaced = false;
        }

        if (placedCampfire == maxPlacedCampfire)
        {
            crafting.GetComponent<Crafting>().maxCampfiresPlaced = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().maxCampfiresPlaced = false;
        }

        if (craftedBow == maxCraftedBow)
        {
            crafting.GetComponent<Crafting>().BowCrafted = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().BowCrafted = false;
        }

        if (craftedRemover == maxCraftedRemover)
        {
            crafting.GetComponent<Crafting>().RemoverCrafted = true;
        }
        else
        {
            crafting.GetComponent<Crafting>().RemoverCrafted = false;
        }
    }

    /// <summary>
    /// Callers pass a signed delta, so a negative value lowers the count; nothing here clamps it to
    /// 0 or to the maximum.
    /// </summary>
    public void newPlacedTrap(int trap)
    {
        placedTraps += trap;
    }

    public void newPlacedSpike(int spike)
    {
        placedSpikes += spike;
        // Challenge counts the spike only when a spike challenge is active and the value is
        // positive, so removals are ignored there.
        challenge.GetComponent<Challenge>().setSpike(spike);
    }

    public void newPlacedStone(int stone)
    {
        placedStones += stone;
    }

    public void newPlacedTree(int tree)
    {
        placedTrees += tree;
    }

    public void newPlacedWall(int wall)
    {
        placedWalls += wall;
        challenge.GetComponent<Challenge>().setWall(wall);
    }

    public void newPlacedCampfire(int campfire)
    {
        placedCampfire += campfire;
        // Campfires go the other way in Challenge: only a negative value, a removal, adds one to
        // its destroyed count.
        challenge.GetComponent<Challenge>().setCampfire(campfire);
    }

    public void newMadeBow(int bow)
    {
        craftedBow += bow;
    }

    public void newMadeRemover(int remover)
    {
        craftedRemover += remover;
    }
}
