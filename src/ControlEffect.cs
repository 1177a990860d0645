/*
 * Each time the object is enabled, it waits time seconds, then activates obj and hides itself.
 */
using UnityEngine;
using System.Collections;

public class ControlEffect : MonoBehaviour {
	public GameObject obj;
	public float time;
	void OnEnable () {
		StartCoroutine (alive (time));
	}
	IEnumerator alive(float _times){
		yield return new WaitForSeconds (_times);
		obj.SetActive (true);
		gameObject.SetActive (false);
	}
}
