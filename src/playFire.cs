/*
 * Plays this object's fire audio while its sprite is onFire, checking the sprite every frame. When
 * the sprite changes back, it stops the sound and plays a bush sound effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playFire : MonoBehaviour {

    private SpriteRenderer m_SpriteRenderer;
    public Sprite onFire;
    private bool isPlayingSound;

    private AudioSource m_MyAudioSource;

    void Start()
    {
        m_MyAudioSource = GetComponent<AudioSource>();
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // isPlayingSound keeps the start and the stop from repeating on every frame.
        if(m_SpriteRenderer.sprite == onFire && !isPlayingSound)
        {
            playSound();
        }else if (m_SpriteRenderer.sprite != onFire && isPlayingSound)
        {
            stopSound();
        }

    }

    void playSound()
    {
        m_MyAudioSource.Play();
        isPlayingSound = true;
        StartCoroutine(replayFire());
    }

    void stopSound()
    {
        m_MyAudioSource.Stop();
        // Cancels any pending replayFire, so the clip is not restarted after the fire is out.
        StopAllCoroutines();
        FindObjectOfType<audioManger>().Play("Hitting bush 1");
        isPlayingSound = false;
    }

    /// <summary>
    /// Restarts the clip every 44 real seconds while still burning; each restart starts another
    /// coroutine, and stopSound ends the chain.
    /// </summary>
    IEnumerator replayFire()
    {
        yield return new WaitForSecondsRealtime(44f);
        if(m_SpriteRenderer.sprite == onFire)
        {
            playSound();
        }
    }
}
