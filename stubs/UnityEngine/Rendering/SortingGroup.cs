// Stand-in for Unity's UnityEngine.Rendering.SortingGroup (the engine can't be had here).
namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
