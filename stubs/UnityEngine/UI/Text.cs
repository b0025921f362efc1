// Stand-in for Unity's UI (UnityEngine.UI): the graphic that shows a text.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }
}
