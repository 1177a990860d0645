// Stand-in for Unity's UnityEngine.EventSystems (the engine can't be had here): taps never land on UI.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() => false;
    }
}
