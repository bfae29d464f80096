// A plain stand-in for the Unity engine's UI image: only what the scripts in src/ call. It draws
// nothing.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
}
