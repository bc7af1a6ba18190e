// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.SocialPlatforms): only the members that the game's scripts call. The host says which
// UI objects are under the pointer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class InputField : Component
    {
        /// <summary>Shown in the field's child Text, as in the engine.</summary>
        public string text
        {
            get { return transform.Find("Text").GetComponent<Text>().text; }
            set { transform.Find("Text").GetComponent<Text>().text = value; }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current;
        public List<GameObject> underPointer = new List<GameObject>();

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.AddRange(underPointer.Select(g => new RaycastResult { gameObject = g }));
        }
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
