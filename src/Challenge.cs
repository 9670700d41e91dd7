/*
 * Runs timed challenges: after timerMax seconds it picks one random goal, shows its panel and
 * Animator state, and counts progress for up to timerMax2 seconds before resetting. Other scripts
 * feed progress through the set methods, which count only while a challenge is active and its
 * matching flag is set. Update checks each counter against a fixed target and calls
 * challengeCompleted, which plays a sound and adds one level to LevelBar. It then clears the same
 * state the timeout does. Counters return to 0 at every end, so progress never carries over.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Challenge : MonoBehaviour
{
    Animator animator;

    /// <summary>
    /// Seconds between challenges; timer counts up to it and is zeroed when a challenge ends or
    /// times out.
    /// </summary>
    public float timerMax = 120f;
    public float timer;
    /// <summary>
    /// Length of an active challenge; timer2 only advances in frames where timer has reached
    /// timerMax.
    /// </summary>
    public float timerMax2 = 60f;
    public float timer2;

    public bool challengeIsActive;
    public Text amountOfKilledCats;
    public Text amountOfKilledSheep;
    public Text amountOfPlacedWalls;
    public Text amountOfPlacedSpikes;
    public Text amountOfDestroyedCampfires;
    public Text amountOfSetTraps;

    int killedCat;
    int killedSheep;
    int placedWalls;
    int placedSpikes;
    int destroyedCampfires;
    /// <summary>
    /// Public, unlike the other counters, and fed by setTraps.
    /// </summary>
    public int setTrap;

    public GameObject KillCatsChallenge;
    public GameObject KillSheepChallenge;
    public GameObject placedWallsChallenge;
    public GameObject placedSpikesChallenge;
    public GameObject DestroyCampfiresChallenge;
    public GameObject setTrapChallenge;

    public bool sheepChallenge;
    public bool catChallenge;
    public bool wallChallenge;
    public bool spikeChallenge;
    public bool campfireChallenge;
    public bool trapChallenge;

    /// <summary>
    /// Index of the current goal from setChallenge: 1 cats, 2 sheep, 3 walls, 4 campfires, 5
    /// spikes, 6 traps; 0 when none.
    /// </summary>
    public int challenge;

    public GameObject level;

    /// <summary>
    /// When true, setChallenge can pick all six goals; otherwise only 1–4, leaving out spikes and
    /// traps.
    /// </summary>
    public bool isRightLevel;

    // Start is called before the first frame update
    void Start()
    {
        // Every goal panel starts hidden; setChallenge shows one.
        animator = GetComponent<Animator>();
        KillCatsChallenge.SetActive(false);
        KillSheepChallenge.SetActive(false);
        placedWallsChallenge.SetActive(false);
        placedSpikesChallenge.SetActive(false);
        DestroyCampfiresChallenge.SetActive(false);
        setTrapChallenge.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (challengeIsActive)
        {
            // Targets are exact matches: 3 cats, 5 sheep, 5 walls, 5 spikes, 1 campfire or 2
            // traps. Only the active goal's counter can grow, since each set method checks its
            // flag.
            if(killedCat == 3)
            {
                challengeCompleted();
            }

            if (killedSheep == 5)
            {
                challengeCompleted();
            }

            if (placedWalls == 5)
            {
                challengeCompleted();
            }

            if (placedSpikes == 5)
            {
                challengeCompleted();
            }

            if (destroyedCampfires == 1)
            {
                challengeCompleted();
            }

            if (setTrap == 2)
            {
                challengeCompleted();
            }
        }


        // timer keeps running past timerMax during a challenge, so the block below repeats every
        // frame until a reset zeroes timer.
        timer += Time.deltaTime;

        if (timer >= timerMax)
        {
            // Called every frame while timer >= timerMax, but it only picks a goal while
            // challengeIsActive is false. It therefore picks once per challenge, in the first
            // frame, before the flag is set below.
            setChallenge();
            // The parameter name includes its trailing space and has to match the Animator
            // controller exactly.
            animator.SetBool("Challenge ", true);
            timer2 += Time.deltaTime;
            challengeIsActive = true;

            // Progress text is refreshed only inside this block, that is, only while a challenge
            // is running.
            amountOfKilledCats.text = killedCat.ToString("0");
            amountOfPlacedWalls.text = placedWalls.ToString("0");
            amountOfPlacedSpikes.text = placedSpikes.ToString("0");
            amountOfKilledSheep.text = killedSheep.ToString("0");
            amountOfDestroyedCampfires.text = destroyedCampfires.ToString("0");
            amountOfSetTraps.text = setTrap.ToString("0");
        }

        // Timeout: with the default values, a challenge opens at 120 s and, unless completed, ends
        // 60 s later. It does the same resets as challengeCompleted but without the sound or the
        // level.
        if (timer2 >= timerMax2)
        {
            timer = 0;
            timer2 = 0;
            killedCat = 0;
            placedWalls = 0;
            killedSheep = 0;
            placedSpikes = 0;
            setTrap = 0;
            destroyedCampfires = 0;

            amountOfKilledCats.text = killedCat.ToString("0");
            amountOfPlacedWalls.text = placedWalls.ToString("0");
            amountOfPlacedSpikes.text = placedSpikes.ToString("0");
            amountOfKilledSheep.text = killedSheep.ToString("0");
            amountOfDestroyedCampfires.text = destroyedCampfires.ToString("0");
            amountOfSetTraps.text = setTrap.ToString("0");

            animator.SetBool("Challenge ", false);
            challengeIsActive = false;

            KillCatsChallenge.SetActive(false);
            KillSheepChallenge.SetActive(false);
            placedWallsChallenge.SetActive(false);
            placedSpikesChallenge.SetActive(false);
            DestroyCampfiresChallenge.SetActive(false);
            setTrapChallenge.SetActive(false);

            catChallenge = false;
            sheepChallenge = false;
            wallChallenge = false;
            spikeChallenge = false;
            campfireChallenge = false;
            trapChallenge = false;

            challenge = 0;
        }
    }

    void setChallenge()
    {

        if (!challengeIsActive)
        {
            if (isRightLevel == true)
            {
                // Random.Range with int arguments excludes the maximum, so this yields 1 to 6 and
                // the else branch 1 to 4.
                challenge = UnityEngine.Random.Range(1, 7);
            }
            else
            {
                challenge = UnityEngine.Random.Range(1, 5);
            }
            // Each branch shows one goal panel and sets its one flag, clearing the other five, so
            // exactly one goal counts at a time.
            if (challenge == 1)
            {

                KillCatsChallenge.SetActive(true);
                KillSheepChallenge.SetActive(false);
                placedWallsChallenge.SetActive(false);
                placedSpikesChallenge.SetActive(false);
                DestroyCampfiresChallenge.SetActive(false);
                setTrapChallenge.SetActive(false);

                catChallenge = true;
                sheepChallenge = false;
                wallChallenge = false;
                spikeChallenge = false;
                campfireChallenge = false;
                trapChallenge = false;
            }

            if (challenge == 2)
            {
                KillCatsChallenge.SetActive(false);
                KillSheepChallenge.SetActive(true);
                placedWallsChallenge.SetActive(false);
                placedSpikesChallenge.SetActive(false);
                DestroyCampfiresChallenge.SetActive(false);
                setTrapChallenge.SetActive(false);
                catChallenge = false;
                sheepChallenge = true;
                wallChallenge = false;
                spikeChallenge = false;
                campfireChallenge = false;
                trapChallenge = false;
            }

            if (challenge == 3)
            {
                KillCatsChallenge.SetActive(false);
                KillSheepChallenge.SetActive(false);
                placedWallsChallenge.SetActive(true);
                placedSpikesChallenge.SetActive(false);
                DestroyCampfiresChallenge.SetActive(false);
                setTrapChallenge.SetActive(false);
                catChallenge = false;
                sheepChallenge = false;
                wallChallenge = true;
                spikeChallenge = false;
                campfireChallenge = false;
                trapChallenge = false;
            }

            if (challenge == 5)
            {
                KillCatsChallenge.SetActive(false);
                KillSheepChallenge.SetActive(false);
                placedWallsChallenge.SetActive(false);
                placedSpikesChallenge.SetActive(true);
                DestroyCampfiresChallenge.SetActive(false);
                setTrapChallenge.SetActive(false);
                catChallenge = false;
                sheepChallenge = false;
                wallChallenge = false;
                spikeChallenge = true;
                campfireChallenge = false;
                trapChallenge = false;
            }

            if (challenge == 4)
            { 
            KillCatsChallenge.SetActive(false);
            KillSheepChallenge.SetActive(false);
            placedWallsChallenge.SetActive(false);
            placedSpikesChallenge.SetActive(false);
            DestroyCampfiresChallenge.SetActive(true);
            setTrapChallenge.SetActive(false);
            catChallenge = false;
            sheepChallenge = false;
            wallChallenge = false;
            spikeChallenge = false;
            campfireChallenge = true;
            trapChallenge = false;
            }

            if (challenge == 6)
            {
            KillCatsChallenge.SetActive(false);
            KillSheepChallenge.SetActive(false);
            placedWallsChallenge.SetActive(false);
            placedSpikesChallenge.SetActive(false);
            DestroyCampfiresChallenge.SetActive(false);
            setTrapChallenge.SetActive(true);
            catChallenge = false;
            sheepChallenge= false;
            wallChallenge = false;
            spikeChallenge = false;
            campfireChallenge = false;
            trapChallenge = true;

            }
        }
    }

    /// <summary>
    /// Adds the given amount, including a negative one, only during an active cat challenge; calls
    /// at other times are dropped, not saved.
    /// </summary>
    public void setCat(int cat)
    {
        if (challengeIsActive)
        {
            if (catChallenge)
            {
                killedCat += cat;
            }
        }
    }

    public void setSheep(int sheep)
    {
        if (challengeIsActive)
        {
            if (sheepChallenge)
            {
                killedSheep += sheep;
            }
        }
    }

    public void setWall(int wall)
    {
        if (challengeIsActive)
        {
            if (wallChallenge)
            {
                // Only positive deltas count, so removing a wall during a wall challenge does not
                // lower progress.
                if(wall > 0)
                {
                    placedWalls += wall;
                }
            }
        }
    }

    public void setSpike(int spike)
    {
        if (challengeIsActive)
        {
            if (spikeChallenge)
            {
                if (spike > 0)
                {
                    placedSpikes += spike;
                }
            }
        }
    }

    public void setCampfire(int campfire)
    {
        if (challengeIsActive)
        {
            if (campfireChallenge)
            {
                // Only a negative delta counts, and each such call adds exactly one: -1 and -3
                // both raise destroyedCampfires by 1.
                if (campfire < 0)
                {
                    destroyedCampfires++;
                }
            }
        }
    }

    public void setTraps(int trap)
    {
        if (challengeIsActive)
        {
            if (trapChallenge)
            {
                setTrap += trap;
            }
        }
    }

    /// <summary>
    /// Called from Update when a target is hit; zeroing timer starts the next 120-second wait, and
    /// zeroing timer2 keeps the timeout check from firing.
    /// </summary>
    void challengeCompleted()
    {
        FindObjectOfType<audioManger>().Play("Success");
        // Needs a LevelBar component on level; each completion adds 1.
        level.GetComponent<LevelBar>().addLevel(1);

        timer = 0;
        timer2 = 0;
        killedCat = 0;
        placedWalls = 0;
        killedSheep = 0;
        placedSpikes = 0;
        setTrap = 0;
        destroyedCampfires = 0;

        amountOfKilledCats.text = killedCat.ToString("0");
        amountOfPlacedWalls.text = placedWalls.ToString("0");
        amountOfPlacedSpikes.text = placedSpikes.ToString("0");
        amountOfKilledSheep.text = killedSheep.ToString("0");
        amountOfDestroyedCampfires.text = destroyedCampfires.ToString("0");
        amountOfSetTraps.text = setTrap.ToString("0");

        animator.SetBool("Challenge ", false);
        challengeIsActive = false;

        KillCatsChallenge.SetActive(false);
        KillSheepChallenge.SetActive(false);
        placedWallsChallenge.SetActive(false);
        placedSpikesChallenge.SetActive(false);
        DestroyCampfiresChallenge.SetActive(false);
        setTrapChallenge.SetActive(false);

        catChallenge = false;
        sheepChallenge = false;
        wallChallenge = false;
        spikeChallenge = false;
        campfireChallenge = false;
        trapChallenge = false;

        challenge = 0;
    }
}
