// Stands in for the Unity engine's UI (no registry serves it): only what src/ calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
