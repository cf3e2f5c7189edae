// Stand-in for the game engine's objects and components (the engine is not rebuilt here): only the
// members that the scripts, the Player and the tests use. Nothing moves by itself: positions and
// velocities change only where a script or the host sets them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference gives false in this stub, unlike Unity, where a destroyed object
        /// also tests false.
        /// </summary>
        public static implicit operator bool(Object value)
        {
            return value != null;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public bool active = true;

        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public ParticleEmitter particleEmitter
        {
            get { return GetComponent<ParticleEmitter>(); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        internal IEnumerable<Component> Components
        {
            get { return components.ToArray(); }
        }

        /// <summary>The first active object of the scene with this name.</summary>
        public static GameObject Find(string name)
        {
            // Matches the whole name exactly; Unity's Find also reads a name with '/' as a path
            // down the hierarchy, which this stub does not.
            return Engine.objects.Find(o => o.active && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.rigidbody; }
        }

        public Animation animation
        {
            get { return gameObject.animation; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        /// <summary>
        /// Writes straight to the console here, while Unity sends the message to its log as
        /// Debug.Log does.
        /// </summary>
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Position, and rotation kept as Euler angles in degrees, applied Z, then X, then Y
    /// as the engine does.</summary>
    public class Transform : Component
    {
        public Vector3 position;

        public Vector3 eulerAngles;

        public Vector3 forward
        {
            get { return Turn(new Vector3(0f, 0f, 1f)); }
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = eulerAngles + new Vector3(x, y, z);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z)
        {
            position = position + Turn(new Vector3(x, y, z));
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
        }

        Vector3 Turn(Vector3 v)
        {
            float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad, z = eulerAngles.z * Mathf.Deg2Rad;
            v = new Vector3(v.x * Mathf.Cos(z) - v.y * Mathf.Sin(z), v.x * Mathf.Sin(z) + v.y * Mathf.Cos(z), v.z);
            v = new Vector3(v.x, v.y * Mathf.Cos(x) - v.z * Mathf.Sin(x), v.y * Mathf.Sin(x) + v.z * Mathf.Cos(x));
            return new Vector3(v.x * Mathf.Cos(y) + v.z * Mathf.Sin(y), v.y, v.z * Mathf.Cos(y) - v.x * Mathf.Sin(y));
        }
    }

    /// <summary>No physics is rebuilt: a force changes the velocity (mass 1, over one 0.02 s step)
    /// and nothing moves the body by itself.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public bool useGravity { get; set; } = true;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(float x, float y, float z)
        {
            velocity = velocity + new Vector3(x, y, z) * Engine.step;
        }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody
        {
            get { return rigidbody; }
        }
    }

    /// <summary>Plays its clip for the clip's length of game time; with no clip it plays
    /// nothing. Each play is recorded for the host.</summary>
    public class AudioSource : Behaviour
    {
        float startedAt = float.NegativeInfinity;

        public AudioClip clip;

        public float volume = 1f;

        public bool isPlaying
        {
            get { return clip != null && Time.time < startedAt + clip.length; }
        }

        public void Play()
        {
            if (clip == null) return;
            startedAt = Time.time;
            Engine.sounds.Add($"{name} plays {clip.name} at volume {volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)}");
        }
    }

    /// <summary>A blank sound with a name and a length. One fetched by WWW is ready to play once
    /// its download has succeeded.</summary>
    public class AudioClip : Object
    {
        public float length;

        internal WWW download;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public bool isReadyToPlay
        {
            get { return download == null || download.error == null; }
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// Only sets a flag that nothing clears; Unity's Play returns a bool, and its read-only
        /// isPlaying ends with the clip.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// The same instance is given on every read; Unity's renderer.material first gives the
        /// renderer its own copy of the shared material.
        /// </summary>
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            return textures.GetValueOrDefault(propertyName);
        }
    }

    public class Light : Behaviour
    {
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>Blank placeholder art with a name.</summary>
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class MovieTexture : Texture
    {
        public bool isPlaying;

        public bool loop;

        /// <summary>
        /// Only sets the flag, which never goes false, unlike Unity's read-only isPlaying.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class GUIStyle
    {
    }

    public class GUIContent
    {
        public Texture image;

        public GUIContent(Texture image)
        {
            this.image = image;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal double resumeAt;
        internal int steppedFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
