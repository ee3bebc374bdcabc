// Stand-in for Unity's UI, event-system, UnityEvent and in-app purchasing namespaces: the types
// the game's scripts name, with the members they use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component { }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Slider : Component { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var call in listeners) call();
        }
    }
}

// Named by control_ipman_game's usings; nothing in it is called.
namespace UnityEngine.Purchasing
{
}
