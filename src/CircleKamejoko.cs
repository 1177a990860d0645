/*
 * Component whose Start and Update are empty, so enabling it changes nothing.
 */
using UnityEngine;

public class CircleKamejoko : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
    }
}
