/*
 * Keeps one persistent sound player. Awake keeps the first instance across scene loads, destroys
 * later copies and gives each sound entry an AudioSource on the shared mixer group. Play serves
 * effects and Play2 serves music, each gated by its own flag. A chain of coroutines polls the
 * music tracks after fixed real-time waits and starts the next track, chosen by the day flag.
 * SettingsMenu reads the flags through SFX and Music and sets them through setSoundEffects and
 * setMusic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class audioManger : MonoBehaviour
{
    public AudioMixerGroup mixer;

    public sound[] sounds;

    /// <summary>
    /// Set by the first Awake. The early return after Destroy stops a copy from adding sources or
    /// persisting.
    /// </summary>
    public static audioManger instance;

    private GameObject Settings;

    private bool SoundEffectsOn = true;

    private bool MusicOn = true;

    public bool day = true;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        } else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // Giving each sound its own source lets several play at once, and a name keeps using the
        // same source.
        foreach (sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;

            s.source.outputAudioMixerGroup = mixer;
        }
    }
    void Start()
    {
        // Start runs once for the surviving instance. After later scene loads, the settings screen
        // pulls the flags through SFX and Music instead.
        Play2("Music Day");
        StartCoroutine(PlayMusic());

        Settings = GameObject.Find("Canvas");
        Settings.GetComponent<SettingsMenu>().SFXon = SoundEffectsOn;
        Settings.GetComponent<SettingsMenu>().musicOn = MusicOn;
    }

    IEnumerator PlayMusic()
    {
        bool musicIsOn1 = true;
        bool musicIsOn2 = true;
        bool musicIsOn3 = true;

        // A real-time wait, so the pause's timeScale of 0 does not delay the check.
        yield return new WaitForSecondsRealtime(60.3f);
        // The flags start true, so a track missing from sounds counts as playing and holds back
        // the next track.
        foreach (sound s in sounds)
        {
            if (s.name == "Music Day")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn1 = false;
                }
                else
                {
                    musicIsOn1 = true;
                }
            }
            if (s.name == "Music Day 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn2 = false;
                }
                else
                {
                    musicIsOn2 = true;
                }
            }
            if (s.name == "Music 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn3 = false;
                }
                else
                {
                    musicIsOn3 = true;
                }
            }
        }
        // A new track starts only when none of the three is playing; otherwise this coroutine ends
        // without scheduling another check. While music is off nothing plays, so the chain
        // continues, with Play2 doing nothing.
        if (!musicIsOn1 && !musicIsOn2 && !musicIsOn3)
        {
            if (day)
            {
                Play2("Music Day 2");
                StartCoroutine(PlayMusic2());
            }
            else
            {
                Play2("Music 2");
                StartCoroutine(PlayMusic3());
            }
        }
    }

    IEnumerator PlayMusic2()
    {
        bool musicIsOn1 = true;
        bool musicIsOn2 = true;
        bool musicIsOn3 = true;

        // Runs the same check as PlayMusic after a 57.3 second wait.
        yield return new WaitForSecondsRealtime(57.3f);
        foreach (sound s in sounds)
        {
            if (s.name == "Music Day")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn1 = false;
                }
                else
                {
                    musicIsOn1 = true;
                }
            }
            if (s.name == "Music Day 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn2 = false;
                }
                else
                {
                    musicIsOn2 = true;
                }
            }
            if (s.name == "Music 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn3 = false;
                }
                else
                {
                    musicIsOn3 = true;
                }
            }
        }
        if (!musicIsOn1 && !musicIsOn2 && !musicIsOn3)
        {
            if (day)
            {
                Play2("Music Day 2");
                StartCoroutine(PlayMusic2());
            }
            else
            {
                Play2("Music 2");
                StartCoroutine(PlayMusic3());
            }
        }
    }

    IEnumerator PlayMusic3()
    {
        bool musicIsOn1 = true;
        bool musicIsOn2 = true;
        bool musicIsOn3 = true;

        // Runs the same check after 55.3 seconds and restarts itself on the non-day branch.
        yield return new WaitForSecondsRealtime(55.3f);
        foreach (sound s in sounds)
        {
            if (s.name == "Music Day")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn1 = false;
                }
                else
                {
                    musicIsOn1 = true;
                }
            }
            if (s.name == "Music Day 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn2 = false;
                }
                else
                {
                    musicIsOn2 = true;
                }
            }
            if (s.name == "Music 2")
            {
                if (!s.source.isPlaying)
                {
                    musicIsOn3 = false;
                }
                else
                {
                    musicIsOn3 = true;
                }
            }
        }
        if (!musicIsOn1 && !musicIsOn2 && !musicIsOn3)
        {
            if (day)
            {
                Play2("Music Day 2");
                StartCoroutine(PlayMusic2());
            }
            else
            {
                Play2("Music 2");
                StartCoroutine(PlayMusic3());
            }
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first entry with this name, or null when none matches, which only
        // logs a warning.
        sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s==null)
        {
            Debug.LogWarning("sound: " + name + " not found!");
            return;
        }

        // AudioSource.Play restarts a source that is already playing, so repeats of one effect cut
        // each other off.
        if (SoundEffectsOn)
        {
            s.source.Play();
        }
    }

    public void Play2(string name)
    {
        sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("sound: " + name + " not found!");
            return;
        }

        // Music has its own flag, so turning effects off leaves music playing.
        if (MusicOn)
        {
            s.source.Play();
        }

    }

    public void setSoundEffects(bool soundEffectsOn)
    {
        SoundEffectsOn = soundEffectsOn;
    }

    public void setMusic(bool musicOn)
    {
        MusicOn = musicOn;
        // Turning music on starts a track and a new polling chain at once. Turning it off stops
        // the four music names and leaves effect sources alone.
        if (MusicOn == true)
        {
            if (day)
            {
                Play2("Music Day 2");
                StartCoroutine(PlayMusic2());
            }
            else
            {
                Play2("Music 2");
                StartCoroutine(PlayMusic3());
            }
        }
        else
        {
            foreach (sound s in sounds)
            {
                if (s.source.isPlaying)
                {
                    if (s.name == "Music")
                    {
                        s.source.Stop();
                    }
                    else if (s.name == "Music 2")
                    {
                        s.source.Stop();
                    }
                    else if (s.name == "Music Day")
                    {
                        s.source.Stop();
                    }
                    else if (s.name == "Music Day 2")
                    {
                        s.source.Stop();
                    }
                }
            }
        }
    }

    public void SFX()
    {
        // Finds the object named Canvas on every call and expects a SettingsMenu on it.
        Settings = GameObject.Find("Canvas");
        Settings.GetComponent<SettingsMenu>().SFXon = SoundEffectsOn;
    }

    public void Music()
    {

        Settings = GameObject.Find("Canvas");
        Settings.GetComponent<SettingsMenu>().musicOn = MusicOn;
    }
}
