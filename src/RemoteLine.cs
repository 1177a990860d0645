/*
 * Draws a line from a fixed point above parent to the moving end object. OnEnable activates the
 * line, collapses point 1 to the origin, captures the start point and starts delayRun. After
 * timeDelay seconds, delayRun sets point 0 and turns on isRun, and from then on Update keeps point
 * 1 on end's position every frame. RL refers to the most recently awakened instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoteLine : MonoBehaviour {
    public LineRenderer _line;
    public GameObject end;
    float _0x;
    float _0y;
    public GameObject parent;
    public static RemoteLine RL;
    public bool isRun;
    public float timeDelay;
    private void Awake()
    {
        RL = this;
    }

    IEnumerator delayRun()
    {
        yield return new WaitForSeconds(timeDelay);
        isRun = true;
        _line.SetPosition(0, new Vector2(_0x, _0y));
    }
    private void OnEnable()
    {
        
        _line.gameObject.SetActive(true);
        _line.SetPosition(1, Vector2.zero);
        _0x = parent.transform.position.x;
        // The start point is captured only on enable, 1.25 units above parent, so later movement
        // of parent does not shift the line's start.
        _0y = parent.transform.position.y+1.25f;
        StartCoroutine(delayRun());
    }

    private void Update()
    {
        if (isRun)
        {
            _line.SetPosition(1, end.transform.position);
        }
    }

    public void reset()
    {
       
    }
}
