/*
 * Defines empty Start and Update methods, so the component does nothing at runtime.
 */
using UnityEngine;

public class NewGameController : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
