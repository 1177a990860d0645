/*
 * When enabled, schedules each clip in listClip to play on one AudioSource after the matching
 * delay in listTime, but only if sound is on when the delay ends.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RunAudio : MonoBehaviour
{
    public AudioSource _source;
    public List<AudioClip> listClip;
    public List<float> listTime;

    private void OnEnable()
    {
        // listTime needs at least as many entries as listClip, and a clip that starts later cuts
        // off one still playing.
        for (int i = 0; i < listClip.Count; i++)
        {
            StartCoroutine(delayRun(listClip[i], listTime[i]));
        }
    }

    IEnumerator delayRun(AudioClip _clip, float _times)
    {
        yield return new WaitForSeconds(_times);
        if (GameSave.isSoundON)
        {
            _source.clip = _clip;
            _source.Play();
        }
    }
}
