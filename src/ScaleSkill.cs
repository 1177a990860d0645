/*
 * Grows this object's scale, starting timeDelay seconds after enable, until its x scale passes
 * scaleTo; stopITween halts the growth, and ins refers to the most recently awakened instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleSkill : MonoBehaviour {
    public float timeDelay;
    public float scaleFrom;
    public float scaleTo;
    public static ScaleSkill ins;
    public bool isRun;
    float x;
    private void Awake()
    {
        ins = this;
    }
    private void OnEnable()
    {
        x = 0;
        isRun = false;
        StartCoroutine(scale(timeDelay));
    }
    private void Update()
    {
        if (isRun)
        {
            if (transform.localScale.x <= scaleTo)
            {
                // The step size itself grows every frame, so growth speeds up: at 60 frames per
                // second x rises by about 0.0033 each frame, so frame n adds about n times 0.0033
                // to both axes, and the check lets one step overshoot scaleTo.
                x += Time.deltaTime / 5;
                transform.localScale = new Vector2(transform.localScale.x + x,
                    transform.localScale.y + x);
            }
        }
    }
    public void stopITween()
    {
        isRun = false;
    }
    IEnumerator scale(float times)
    {
        yield return new WaitForSeconds(times);
        isRun = true;
    }
}
