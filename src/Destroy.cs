/*
 * When enabled, waits time seconds in a coroutine, then deactivates its own GameObject without
 * destroying it.
 */
using System.Collections;
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float time;
    private void OnEnable()
    {
        StartCoroutine(delay());
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
