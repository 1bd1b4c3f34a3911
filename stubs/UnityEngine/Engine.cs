// Plain stand-in for the Unity engine: only the members this game calls, doing their work plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        /// <summary>A disabled source plays nothing.</summary>
        public bool isPlaying => playing && enabled;

        public void Play()
        {
            playing = enabled;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>A Sprite named path when Resources/path.* is beside the program, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (systemTypeInstance != typeof(Sprite) || !Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
            {
                return null;
            }
            return new Sprite { name = path };
        }
    }

    /// <summary>Kept in a text file beside the program, so progress lasts between runs.</summary>
    public static class PlayerPrefs
    {
        static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    /// <summary>Host side only: the frame loop, as Unity runs it, and an empty scene.</summary>
    public static class Host
    {
        public static void RunFrame()
        {
            // Destroys asked for by input since the last frame end that frame first.
            Object.DestroyPending();
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Call("Update");
                }
            }
            Object.DestroyPending();
        }

        public static void Reset()
        {
            GameObject.All.Clear();
            Object.PendingDestroy.Clear();
        }

        /// <summary>A snapshot; whether each one runs is checked at its call, since earlier calls may change it.</summary>
        static List<MonoBehaviour> Running()
        {
            return GameObject.All.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
