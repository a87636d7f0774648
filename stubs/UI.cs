// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): the fields that the game's
// scripts set, and the button events that the example wires and taps.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction mListeners;

        public void AddListener(UnityAction call)
        {
            mListeners += call;
        }

        public void Invoke()
        {
            mListeners?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class RawImage : Component
    {
        public Texture texture;
        public Material material;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
