using UnityEngine;

public class Target_VQMM : MonoBehaviour
{
    public int _val;
    // Start is called before the first frame update
    void Start()
    {
        _val = 0;
    }
    /// <summary>
    /// The overlapping collider's name must parse as an int or this throws; the last collider
    /// processed in a step sets the value.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        _val = int.Parse(other.name);
    }
}
