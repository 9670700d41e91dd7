/*
 * Starts the day music on load, then after 60 real seconds plays one follow-up track chosen by its
 * own day field; the coroutine does not repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playSong : MonoBehaviour
{
    public bool day;
    void Start()
    {
        FindObjectOfType<audioManger>().Play2("Music Day");
        StartCoroutine(PlayMusic());
    }

    IEnumerator PlayMusic()
    {
        yield return new WaitForSecondsRealtime(60f);
        if (day)
        {
            FindObjectOfType<audioManger>().Play2("Music Day 2");
        }
        else
        {
            FindObjectOfType<audioManger>().Play2("Music 2");
        }

    }
}
