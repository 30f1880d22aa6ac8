// Stand-in for the Unity engine, which is not here: assets, saved settings, devices and the Android
// bridge of the Unity API that src/ calls, in their plainest working form (see README). Devices and
// the Android activity are not here either, so they print what they are asked to do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("vibrate");
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioSource : Component
    {
        public bool mute;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound: " + clip?.name);
        }
    }

    public class Camera : Component
    {
        /// <summary>The first camera in the scene.</summary>
        public static Camera main
        {
            get { return PlayerLoop.roots.Select(root => root.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
        }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, one "key TAB value" a line.</summary>
    public static class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (string[] pair in File.Exists(FILE) ? File.ReadAllLines(FILE).Select(l => l.Split('\t', 2)) : new string[0][])
                    {
                        if (pair.Length == 2)
                        {
                            values[pair[0]] = pair[1];
                        }
                    }
                }

                return values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FILE, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return int.TryParse(GetString(key, null), out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }
    }

    /// <summary>
    /// Assets under Resources/ beside the program: .prefab gives a prefab GameObject (not in the
    /// scene), .json and .txt a TextAsset, .png a Sprite, .wav an AudioClip; null when missing.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab"))
            {
                return LoadPrefab(file + ".prefab");
            }

            foreach (string extension in new[] { ".json", ".txt" })
            {
                if (File.Exists(file + extension))
                {
                    return new TextAsset { name = name, text = File.ReadAllText(file + extension) };
                }
            }

            if (File.Exists(file + ".png"))
            {
                return new Sprite { name = name };
            }

            return File.Exists(file + ".wav") ? new AudioClip { name = name } : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        /// <summary>
        /// One line a GameObject, parents first: "path [Component [member=value]...]...". The first
        /// line is the root, other paths are relative to it; a path starting with "-" is inactive.
        /// </summary>
        private static GameObject LoadPrefab(string file)
        {
            GameObject root = null;
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int pathEnd = 1;
                while (pathEnd < tokens.Length && ComponentType(tokens[pathEnd]) == null)
                {
                    pathEnd++;
                }

                string path = string.Join(" ", tokens.Take(pathEnd));
                bool active = !path.StartsWith("-");
                path = path.TrimStart('-');
                int slash = path.LastIndexOf('/');
                GameObject gameObject = root is null
                    ? new GameObject(path, null, false)
                    : new GameObject(path.Substring(slash + 1), slash < 0 ? root.transform : root.transform.Find(path.Substring(0, slash)), false);
                root = root ?? gameObject;
                gameObject.SetActive(active);
                Component component = null;
                foreach (string[] token in tokens.Skip(pathEnd).Select(t => t.Split('=', 2)))
                {
                    if (token.Length == 1)
                    {
                        component = gameObject.AddComponent(ComponentType(token[0]));
                        continue;
                    }

                    FieldInfo field = component.GetType().GetField(token[0]);
                    field.SetValue(component, typeof(Object).IsAssignableFrom(field.FieldType)
                        ? Load(token[1])
                        : Convert.ChangeType(token[1], field.FieldType, CultureInfo.InvariantCulture));
                }
            }

            return root;
        }

        private static Type ComponentType(string name)
        {
            return typeof(Component).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(string className)
        {
            return (ScriptableObject)Activator.CreateInstance(typeof(ScriptableObject).Assembly.GetType(className));
        }
    }

    public static class JsonUtility
    {
        /// <summary>Sets the public fields named in the JSON; lists of [Serializable] classes too.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
            foreach (JsonProperty property in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                FieldInfo field = objectToOverwrite.GetType().GetField(property.Name);
                field?.SetValue(objectToOverwrite, property.Value.Deserialize(field.FieldType, options));
            }
        }
    }

    /// <summary>The Android activity and its ad and analytics SDKs are not here: a call is printed.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(string.Join(" ", new object[] { "android:", methodName }.Concat(args)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : new()
        {
            return new T();
        }
    }
}
