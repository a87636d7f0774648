// Stand-in for the Unity engine's values and services (UnityEngine): Vector3, Quaternion, the art assets,
// Resources, Time, Mathf, Random, Application, AudioListener, PlayerPrefs and Social, the sign-in and game
// services, which print what they are given.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public class Texture : Object { }

    public class Material : Object { }

    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>
        /// Finds the scripts of that type in the loaded scene, on inactive objects too.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Component
        {
            // Only objects of the loaded scene are searched, and at most one component per object,
            // so prefabs from Engine.Prefab are never found. Unity's FindObjectsOfTypeAll also
            // returns loaded assets such as prefabs, and every matching component.
            return Engine.mObjects.Select(gameObject => gameObject.GetComponent<T>()).Where(component => component != null).ToArray();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)System.Math.Floor(f);
        }
    }

    public static class Random
    {
        static System.Random mRandom = new System.Random();

        /// <summary>
        /// The max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return mRandom.Next(min, max);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("Opening " + url);
        }

        public static void Quit()
        {
            Engine.mQuit = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>
    /// Settings kept in memory, read from PlayerPrefs.txt in the working directory on first use and written
    /// there by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        const string mFile = "PlayerPrefs.txt";
        static Dictionary<string, string> mValues;

        static Dictionary<string, string> Values()
        {
            if (mValues == null)
            {
                mValues = new Dictionary<string, string>();
                if (File.Exists(mFile))
                {
                    foreach (string line in File.ReadAllLines(mFile))
                    {
                        string[] pair = line.Split('\t', 2);
                        mValues[pair[0]] = pair[1];
                    }
                }
            }
            return mValues;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
        }

        public static void DeleteAll()
        {
            mValues = new Dictionary<string, string>();
        }

        public static void Save()
        {
            File.WriteAllLines(mFile, Values().Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
        {
            System.Console.WriteLine("Achievement " + achievementID + " progress " + progress);
            // Every report succeeds at once here, with the callback run inside the call, whereas
            // Unity's Social passes the report to the active social platform.
            callback(true);
        }

        public static void ReportScore(long score, string board, System.Action<bool> callback)
        {
            System.Console.WriteLine("Leaderboard " + board + " score " + score);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            System.Console.WriteLine("Achievements UI shown");
        }

        public static void ShowLeaderboardUI()
        {
            System.Console.WriteLine("Leaderboards UI shown");
        }
    }
}
