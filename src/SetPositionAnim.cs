/*
 * runAnim plays nameAnimation on animator and schedules each clip in listClip to play on _source
 * after the matching delay in listTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetPositionAnim : MonoBehaviour {
    /// <summary>
    /// animator  
    /// </summary>
    public Animator animator;
    /// <summary>
    /// ten animation
    /// </summary>
    public string nameAnimation;
    /// <summary>
    /// thời gian reset
    /// </summary>
    public float timeReset;
    public AudioSource _source;
    public List<AudioClip> listClip;
    public List<float> listTime;
    IEnumerator delayRun(AudioClip _clip, float _times)
    {
        yield return new WaitForSeconds(_times);
        if(GameSave.isSoundON){
        _source.clip = _clip;
        _source.Play();
    }
    }
    /// <summary>
    /// chạy animation
    /// </summary>
    public void runAnim()
    {
        animator.Play(nameAnimation);
        for (int i = 0; i < listClip.Count; i++)
        {
            // listTime needs at least as many entries as listClip, or the index throws. All clips
            // share one AudioSource, so a later clip cuts off one still playing, and the sound
            // setting is checked when each delay ends, not when runAnim is called.
            StartCoroutine(delayRun(listClip[i], listTime[i]));
        }
    }
}
