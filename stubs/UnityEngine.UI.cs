// Plain stand-in for Unity's UI (namespace UnityEngine.UI): behaviours on game objects that hold
// what the screen would show.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour { }
}
