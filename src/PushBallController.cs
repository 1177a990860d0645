/*
 * delayPush waits the given number of seconds, then activates objPush; OnEnable does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PushBallController : MonoBehaviour {
    public GameObject objReady;
    public GameObject objPush;
    #region Ball

    private void OnEnable()
    {
    }
    IEnumerator delayPush(float times)
    {
        yield return new WaitForSeconds(times);
        objPush.SetActive(true);
    }
    #endregion
}
