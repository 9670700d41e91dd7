/*
 * Serializable inspector entry describing one named clip with volume, pitch and loop settings,
 * plus a hidden AudioSource.
 */
using UnityEngine.Audio;
using UnityEngine;
using System;

[System.Serializable]
public class sound
{

    public string name;

    public AudioClip clip;

    [Range(0f,1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;

    [HideInInspector]
    public AudioSource source;
    public bool loop;
}
