/*
 * Spins this object about its own position by spedd degrees per frame, while holding its local y
 * at y and its local z at 0.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour {
    [SerializeField]
    float y;
    [SerializeField]
    float spedd;

    private void Update()
    {
        transform.RotateAround(transform.position,Vector3.forward,spedd);
        transform.localPosition = new Vector3(transform.localPosition.x,y, 0);
    }
}
