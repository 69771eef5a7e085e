// Stand-in for the Unity engine (and its ad service): only the members that src/, the example
// and the tests call, with Unity's lifecycle of Awake, Start and scene loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2 (float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion {
        public static Quaternion identity;
    }

    public class Object {
        public string name;
        internal bool destroyed;
        // The objects of the loaded scene and those kept by DontDestroyOnLoad, in creation order
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();

        // False for null and for destroyed objects, as in Unity
        public static implicit operator bool (Object o) {
            return o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
        }

        // Clones the whole GameObject with copies of its components and places it
        public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.activeSelf = source.activeSelf;
            clone.components.Clear();
            foreach (Component c in source.components)
                clone.Add((Component)c.MemberwiseClone());
            clone.transform.position = position;
            return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
        }

        public static void Destroy (Object o) {
            o.destroyed = true;
            objects.Remove(o as GameObject);
        }

        public static void DontDestroyOnLoad (Object o) {
            ((o as GameObject) ?? ((Component)o).gameObject).kept = true;
        }

        public static T[] FindObjectsOfType<T> () where T : Object {
            return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        // Runs Start once for each component added since, unless it was destroyed first
        internal static void RunStarts () {
            while (starting.Count > 0) {
                MonoBehaviour behaviour = starting[0];
                starting.RemoveAt(0);
                if (behaviour)
                    behaviour.Call("Start");
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T> () { return gameObject.GetComponents<T>(); }

        // Calls a method of this component by name, private ones too, as Unity's messages do
        internal void Call (string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject (string name) {
            this.name = name;
            objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }
        public void SetActive (bool value) { activeSelf = value; }
        public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }

        // Awake comes when a component is added; Start waits for RunStarts
        internal Component Add (Component c) {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour behaviour) {
                starting.Add(behaviour);
                behaviour.Call("Awake");
            }
            return c;
        }

        // How the host delivers a click (OnMouseDown) or a button press
        public void SendMessage (string methodName) {
            foreach (Component c in components.ToArray())
                c.Call(methodName);
        }

        public static GameObject Find (string name) {
            return objects.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag (string tag) {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag (string tag) {
            return objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class Camera : Component {
        public float orthographicSize = 5;
        public float aspect = 1;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    // Kept in memory; missing keys read 0
    public static class PlayerPrefs {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt (string key) { return values.GetValueOrDefault(key); }
        public static void SetInt (string key, int value) { values[key] = value; }
        public static void DeleteAll () { values.Clear(); }
    }

    public class TextAsset : Object {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play () { isPlaying = true; }
        public void Stop () { isPlaying = false; }
    }

    // Reads the file of the Resources folder beside the build whose path without its extension is
    // path; null where there is none
    public static class Resources {
        public static T Load<T> (string path) where T : Object, new() {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder)
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null)
                return null;
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is TextAsset text)
                text.text = File.ReadAllText(file);
            return asset;
        }
    }

    public enum SystemLanguage { English, Russian }

    public static class Application {
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class ScrollRect : Component {
        public Vector2 normalizedPosition;
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex;
    }

    public static class SceneManager {
        // The build settings: the host hands the stand-in a builder for each build index
        public static Action[] sceneBuilders;
        static Scene active;

        public static Scene GetActiveScene () { return active; }

        // Destroys all that DontDestroyOnLoad did not keep, builds the scene, then runs Start
        public static void LoadScene (int sceneBuildIndex) {
            foreach (GameObject g in Object.objects.ToArray())
                if (!g.kept)
                    Object.Destroy(g);
            active.buildIndex = sceneBuildIndex;
            sceneBuilders[sceneBuildIndex]();
            Object.RunStarts();
        }
    }
}

namespace UnityEngine.Advertisements {
    // Unity's ad service; src/ only imports it
    public static class Advertisement { }
}
