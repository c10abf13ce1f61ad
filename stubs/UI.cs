// Stand-in for the Unity engine's UI and event system, and for TextMeshPro: texts, dropdowns and
// input fields keep what scripts and the host put in them.
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get { return Object.FindObjectsOfType<EventSystem>().FirstOrDefault(); } }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        public bool IsPointerOverGameObject() { return false; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36f;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
    }

    // A text in the world.
    public class TextMeshPro : TMP_Text { }

    // A text on the screen.
    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : UnityEngine.EventSystems.UIBehaviour
    {
        [System.Serializable]
        public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        public List<OptionData> options = new List<OptionData>();

        // Kept within the options, as Unity's dropdown keeps it.
        int selected;
        public int value
        {
            get { return selected; }
            set { selected = options.Count == 0 ? value : System.Math.Max(0, System.Math.Min(value, options.Count - 1)); }
        }
    }

    public class TMP_InputField : UnityEngine.EventSystems.UIBehaviour
    {
        public string text = "";
    }
}
