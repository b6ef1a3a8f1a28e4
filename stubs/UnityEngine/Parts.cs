// Stand-in for the Unity engine, so that the game's scripts run without it:
// physics parts (the host sends the contacts), sound without a device, settings, scenes and UI.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    // mass 1; no gravity, no collision detection
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>
        /// Changes velocity at once by force times the frame's deltaTime, while Unity applies a
        /// force in the next physics step using the fixed timestep and the body's mass.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // no sound device: nothing is heard
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;

        /// <summary>
        /// Once Play is called this stays true until Pause or Stop, since no clip ever ends here;
        /// in Unity it turns false when a non-looping clip finishes.
        /// </summary>
        public bool isPlaying => playing && enabled;

        public void Play() => playing = true;
        public void Pause() => playing = false;
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => playing = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Component
    {
        public readonly HashSet<string> triggers = new HashSet<string>();

        /// <summary>
        /// Triggers stay in the set for good, while Unity's Animator clears a trigger once a
        /// transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        // a copy starts with no trigger set
        internal override Component Clone() => new Animator { name = name };
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // kept in a file in the working directory, so that progress and records outlive a run
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        public static int GetInt(string key) => Values().GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => Values().GetValueOrDefault(key) is float value ? value : 0;
        public static void SetInt(string key, int value) => Save(key, value);
        public static void SetFloat(string key, float value) => Save(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            File.Delete(file);
        }

        static Dictionary<string, object> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, object>();
                foreach (string[] line in File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t')) : new string[0][])
                {
                    values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : float.Parse(line[2], CultureInfo.InvariantCulture);
                }
            }
            return values;
        }

        static void Save(string key, object value)
        {
            if (Equals(Values().GetValueOrDefault(key), value))
            {
                return;
            }
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + (pair.Value is int ? "\tint\t" : "\tfloat\t") + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets the flag, while Unity's Application.Quit closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // the scene goes at the end of the frame; the host builds loadedScene (an index or a name)
    public static class SceneManager
    {
        internal static string pending;
        public static string loadedScene;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex.ToString();
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : UnityEngine.EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Image : UnityEngine.EventSystems.UIBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
