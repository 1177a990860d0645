/*
 * Spins this object about its own z axis by speed degrees per frame and keeps its local z at 0.
 */
using UnityEngine;

public class RotationThis : MonoBehaviour {
    public float speed;

    private void Update()
    {
        transform.RotateAround(transform.position, Vector3.forward, speed);
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
    }
}
