// Stand-in for Unity's UI, EventSystems and AI namespaces: the members src/ calls. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData { }
}

namespace UnityEngine.AI
{
    /// <summary>checkForRendering1 imports this namespace and uses nothing in it.</summary>
    internal static class NavMesh { }
}
