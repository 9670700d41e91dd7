// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call,
// written from their use of them. Sprites, animation, colliders, sound and the camera.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    // A blank picture: only its name.
    public class Sprite : Object
    {
        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create. Here a sprite
        /// is only a name, with no texture.
        /// </summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    // Holds its bools; a state is entered while its bool is set and lasts at least its clip,
    // else the state is "idle". The state moves after the frame's Updates.
    public class Animator : Behaviour
    {
        public List<(string state, string parameter, float length)> states = new List<(string, string, float)>();
        [NonSerialized] Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        [NonSerialized] string current = "idle";
        [NonSerialized] double enteredAt;

        public void SetBool(string name, bool value)
        {
            // Any name is stored here. Unity instead warns when the controller has no parameter
            // with that name.
            parameters[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored here, because this Animator has only one layer of states.
            return new AnimatorStateInfo { state = current };
        }

        internal void Step()
        {
            foreach (var state in states)
            {
                if (state.state == current && EngineHost.time - enteredAt < state.length - 1e-6)
                {
                    return;
                }
            }
            foreach (var state in states)
            {
                if (parameters.TryGetValue(state.parameter, out bool set) && set)
                {
                    if (state.state != current)
                    {
                        current = state.state;
                        enteredAt = EngineHost.time;
                    }
                    return;
                }
            }
            current = "idle";
        }
    }

    // An axis-aligned box of size at the object's position.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// In Unity, size belongs to BoxCollider2D and is a Vector2. Here every Collider2D is a
        /// box.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            // The test uses only positions and sizes. Rotation, scale and offset are ignored here,
            // while Unity applies them.
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        internal bool Meets(Vector3 point, float radius)
        {
            Vector3 centre = transform.position;
            float dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector3 point, float radius, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject gameObject in EngineHost.ActiveObjects())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is Collider2D collider && collider.enabled && (layerMask & (1 << gameObject.layer)) != 0 && collider.Meets(point, radius))
                    {
                        found.Add(collider);
                    }
                }
            }
            return found.ToArray();
        }
    }

    // A blank clip: only its name and length.
    public class AudioClip : Object
    {
        public float length;

        /// <summary>
        /// Unity's AudioClip has no public constructor and is made with AudioClip.Create. Here a
        /// clip has no samples.
        /// </summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // The speaker's stand-in: Play prints the clip's name; it plays for the clip's length in real time.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioMixerGroup outputAudioMixerGroup;
        [NonSerialized] bool playing;
        [NonSerialized] double startedAt;

        public bool isPlaying
        {
            // Here the end of a clip is judged by real time elapsed, and pitch is ignored. In
            // Unity, playback ends by position in the clip, which pitch speeds up.
            get { return playing && (loop || EngineHost.realtime - startedAt < clip.length); }
        }

        public void Play()
        {
            // With no clip set, this line throws here, while Unity's Play plays nothing. Volume
            // and the mixer group are ignored here.
            Console.WriteLine("sound: " + clip.name);
            playing = true;
            startedAt = EngineHost.realtime;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    // Orthographic, 16:9, looking along +z.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in EngineHost.ActiveObjects())
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    // A camera whose component is disabled is still returned here. Unity's
                    // Camera.main only returns an enabled camera.
                    if (camera != null && gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            // The aspect is fixed at 16:9 whatever the resolution, and the camera's rotation is
            // ignored. Unity uses the camera's own aspect and orientation. With size 5, x spans 5
            // * 32 / 9 ≈ 17.8 units.
            return new Vector3(offset.x / (orthographicSize * 32 / 9) + 0.5f, offset.y / (orthographicSize * 2) + 0.5f, offset.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.currentResolution.width, viewport.y * Screen.currentResolution.height, viewport.z);
        }
    }
}

namespace UnityEngine.Audio
{
    // Holds its exposed parameters.
    public class AudioMixer : Object
    {
        Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>
        /// Unity's AudioMixer has no public constructor; its exposed parameters come from the mixer
        /// asset. Here they are named at construction and start at 0.
        /// </summary>
        public AudioMixer(params string[] exposedParameters)
        {
            foreach (string parameter in exposedParameters)
            {
                exposed[parameter] = 0f;
            }
        }

        public bool GetFloat(string name, out float value)
        {
            return exposed.TryGetValue(name, out value);
        }

        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name))
            {
                return false;
            }
            exposed[name] = value;
            return true;
        }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}
