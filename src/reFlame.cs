/*
 * Handles the campfire prompts: lighting the fire with E for 20 wood and 10 stone, and setting a
 * nearby trap for 30 wood. The wood and stone here are copies pushed in by setNumber, and the
 * range flags come from fire.cs. The lit state is passed on to fire and swingSword.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class reFlame : MonoBehaviour
{

    public int timeBeForFireDies = 180;
    private int stone;
    private int wood;

    public bool fireIsActive;
    public bool isInFireRange;
    public bool isInTrapRange;
    public GameObject Info;
    public GameObject Info2;
    public GameObject Fire2;
    public GameObject text;
    public GameObject player;
    public GameObject challenge;

    private void Start()
    {
        Info.SetActive(false);
        Info2.SetActive(false);
        player.GetComponent<swingSword>().isOnFire = false;
    }

    void Update()
    {
        // While the fire is unlit, the off state is pushed to fire and swingSword every frame.
        if (fireIsActive == false)
        {
            fireIsActive = false;
            Fire2.GetComponent<fire>().FireIsActive = false;
            player.GetComponent<swingSword>().isOnFire = false;
        }
        if ( isInFireRange && !fireIsActive)
        {

            Info.SetActive(true);

            // Both costs are checked against the cached counts, and the deduction goes through
            // setNumber, so its totals and displays change too.
            if (Input.GetKeyDown("e") && wood >= 20 && stone >= 10)
            {

                text.GetComponent<setNumber>().addTheNewWood(-20);
                text.GetComponent<setNumber>().addTheNewStone(-10);
                fireIsActive = true;
                Fire2.GetComponent<fire>().FireIsActive = true;
                player.GetComponent<swingSword>().isOnFire = true;
                // The fire burns for timeBeForFireDies seconds of scaled game time, 180 by
                // default, and then the coroutine turns it off.
                StartCoroutine(deactivateFire());

            }
        }
        else 
        {
            Info.SetActive(false);
        }


        if (isInTrapRange)
        {
            Info2.SetActive(true);

            // Wood is spent and the challenge's trap count goes up even when fire.setTrap has no
            // remembered trap.
            if (Input.GetKeyDown("e") && wood >= 30)
            {
                Fire2.GetComponent<fire>().setTrap();
                text.GetComponent<setNumber>().addTheNewWood(-30);
                challenge.GetComponent<Challenge>().setTraps(1);
            }
        }
        else
        {
            Info2.SetActive(false);
        }
        
    }

    IEnumerator deactivateFire()
    {
        yield return new WaitForSeconds(timeBeForFireDies);
        fireIsActive = false;
        Fire2.GetComponent<fire>().FireIsActive = false;
        player.GetComponent<swingSword>().isOnFire = false;
    }

    public void setCurrentWood(int currentWood)
    {
        wood = currentWood;
    }
    public void setCurrentStone(int currentStone)
    {
        stone = currentStone;
    }

}
