/*
 * A boss attack that moves to a fixed world point when enabled, turns on its ports after 1 s and
 * its lasers half a second later. It turns both off and goes back under parent, disabled, at
 * timeAlive - 0.5 s. hitDone ends it early and cancels the pending Invoke calls. ins holds the
 * instance awakened last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillGiantKing : MonoBehaviour
{
    public List<GameObject> listPort;
    public List<GameObject> listLaser;
    public float timeAlive;
    Transform thisTrans;
    public Transform parent;
    public int damage;
    public static SkillGiantKing ins;

    private void Awake()
    {
        ins = this;
    }

    void OnEnable()
    {
        thisTrans = transform;
        thisTrans.SetParent(null);
        // World position, since the transform was just detached.
        thisTrans.position = new Vector2(7.0f, 0.0f);
        Invoke("childEnable", 1.0f);
        // E.g. timeAlive 5 tears down at 4.5 s.
        Invoke("childDisable", timeAlive - 0.5f);
    }

    public void hitDone()
    {
        // Clears both pending calls, so they cannot fire during a later use.
        CancelInvoke();
        thisTrans.SetParent(parent);
        thisTrans.localPosition = Vector2.zero;
        thisTrans.gameObject.SetActive(false);
    }

    void childEnable()
    {
        StartCoroutine(enablePort(true, 0.0f));
        StartCoroutine(enableLaser(true, 0.5f));
    }

    void childDisable()
    {
        if (this.gameObject.activeSelf)
        {
            // With no wait these coroutines finish at once, before this object is disabled on the
            // next lines, which would stop them.
            StartCoroutine(enablePort(false, 0.0f));
            StartCoroutine(enableLaser(false, 0.0f));
            thisTrans.SetParent(parent);
            thisTrans.gameObject.SetActive(false);
        }
    }

    IEnumerator enablePort(bool isActive, float times)
    {
        if (times > 0f)
            yield return new WaitForSeconds(times);
        for (int i = 0; i < listPort.Count; i++)
        {
            listPort[i].SetActive(isActive);
        }
    }

    IEnumerator enableLaser(bool isActive, float times)
    {
        if (times > 0f)
            yield return new WaitForSeconds(times);
        for (int i = 0; i < listLaser.Count; i++)
        {
            listLaser[i].SetActive(isActive);
        }
    }
}
