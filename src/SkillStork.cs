/*
 * On enable, waits 0.5 s and then moves toward the object named nameTarget. At 1.5 s it plays clip
 * if sound is on and shows every ball. At timeAlive it hides the balls, recentres them and
 * disables itself. num counts enables.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillStork : MonoBehaviour {
    public GameObject target;
    bool isRun;

    int damage;
    public string nameTarget;
    public List<GameObject> listBall;
    public float timeAlive;
    public AudioSource _souce;
    public AudioClip clip;
    public int num;

    public static SkillStork ins;

    private void Awake()
    {
        ins = this;
    }

    void OnEnable () {
        num++;
        damage = GameSave.dame3Enemy;
        // GameObject.Find searches active objects by name, once per enable.
        target = GameObject.Find(nameTarget);
        StartCoroutine(delayRun(0.5f));
        Invoke("ActiveBall", 1.5f);
        Invoke("reset", timeAlive);
    }

    void Update()
    {
        if(isRun)
        {
            // Moves 0.25 units per frame, with no Time.deltaTime.
            this.transform.position = Vector2.MoveTowards(transform.position, target.transform.position, 0.25f);
        }
    }

    IEnumerator delayRun(float times)
    {
        yield return new WaitForSeconds(times);
        isRun = true;
    }

    void ActiveBall()
    {
        if(GameSave.isSoundON)
        {
            _souce.clip = clip;
            _souce.Play();
        }
        
        for (int i = 0; i < listBall.Count; i++)
        {
            listBall[i].SetActive(true);
        }
    }

    /// <summary>
    /// Clears isRun, so the next enable waits 0.5 s again before moving.
    /// </summary>
    void reset()
    {
        isRun = false;
        for (int i = 0; i < listBall.Count; i++)
        {
            listBall[i].SetActive(false);
            listBall[i].transform.localPosition = Vector2.zero;
        }
        this.gameObject.SetActive(false);
    }


}
