// Stand-in for the Unity player's loop and scene loading (UnityEngine.SceneManagement): scenes are built by
// builders that the example registers, frames run Awake, Start, Update and coroutines, and the loaded scene
// is printed as text in place of the renderer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every object of the loaded scene, in the order it was made.
        /// </summary>
        public static List<GameObject> mObjects = new List<GameObject>();
        public static Dictionary<int, System.Action> mScenes = new Dictionary<int, System.Action>();
        public static float mStep = 1f / 16;
        public static bool mQuit;
        internal static AsyncOperation mPendingLoad;
        static bool mLoading;

        /// <summary>
        /// An asset that stays outside the loaded scene until Instantiate copies it in.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            mObjects.Remove(prefab);
            prefab.mInScene = false;
            return prefab;
        }

        /// <summary>
        /// Destroys every object of the loaded scene, builds scene i and wakes what is active in it.
        /// </summary>
        public static void Load(int index)
        {
            foreach (GameObject gameObject in mObjects)
            {
                gameObject.mDestroyed = true;
                gameObject.mComponents.ForEach(component => component.mDestroyed = true);
            }
            mObjects.Clear();

            mLoading = true;
            mScenes[index]();
            mLoading = false;

            foreach (GameObject gameObject in mObjects.ToArray())
            {
                if (gameObject.transform.parent == null)
                {
                    Wake(gameObject);
                }
            }
        }

        /// <summary>
        /// Calls Awake once on each script of an object that is active in the loaded scene, then on its children.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            if (mLoading || !gameObject.mInScene || !gameObject.activeInHierarchy)
                return;

            foreach (Component component in gameObject.mComponents.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.mAwoken)
                {
                    behaviour.mAwoken = true;
                    behaviour.Call("Awake");
                }
            }

            foreach (Transform child in gameObject.transform.mChildren.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// One frame: a pending async load switches scenes, then Start runs once before a script's first
        /// Update, then Update, then each coroutine steps once.
        /// </summary>
        public static void Frame()
        {
            if (mPendingLoad != null)
            {
                AsyncOperation load = mPendingLoad;
                mPendingLoad = null;
                Load(load.mSceneIndex);
                load.isDone = true;
            }

            Time.deltaTime = mStep * Time.timeScale;

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in mObjects)
            {
                behaviours.AddRange(gameObject.mComponents.OfType<MonoBehaviour>());
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.mAwoken && !behaviour.mStarted && Running(behaviour))
                {
                    behaviour.mStarted = true;
                    behaviour.Call("Start");
                }
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.mStarted && Running(behaviour))
                {
                    behaviour.Call("Update");
                }
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (IEnumerator routine in behaviour.mRoutines.ToArray())
                {
                    if (Running(behaviour) && !routine.MoveNext())
                    {
                        behaviour.mRoutines.Remove(routine);
                    }
                }
            }
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// The renderer's stand-in: every active object, indented under its parent, with its text, art and marks.
        /// </summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            mObjects.FindAll(gameObject => gameObject.transform.parent == null).ForEach(root => Print(root, 0, screen));
            return screen.ToString();
        }

        static void Print(GameObject gameObject, int depth, StringBuilder screen)
        {
            if (!gameObject.activeSelf)
                return;

            screen.Append(' ', depth * 2).Append(gameObject.name);

            Text text = gameObject.GetComponent<Text>();
            RawImage rawImage = gameObject.GetComponent<RawImage>();
            Image image = gameObject.GetComponent<Image>();
            Button button = gameObject.GetComponent<Button>();

            if (text)
                screen.Append(" \"" + text.text + "\"");
            if (rawImage && rawImage.texture)
                screen.Append(" <" + rawImage.texture.name + ">");
            if (rawImage && rawImage.material)
                screen.Append(" grey");
            if (image && image.sprite)
                screen.Append(" <" + image.sprite.name + ">");
            if (button && !button.interactable)
                screen.Append(" disabled");

            screen.AppendLine();
            gameObject.transform.mChildren.ForEach(child => Print(child.gameObject, depth + 1, screen));
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        internal int mSceneIndex;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }

        /// <summary>
        /// Switches at the next frame, so a coroutine waiting on it ends with its scene.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.mPendingLoad = new AsyncOperation { mSceneIndex = sceneBuildIndex };
            return Engine.mPendingLoad;
        }
    }
}
