/*
 * Homes toward a target found by name and swings its rotation up or down while it flies. On enable
 * it detaches, hides its children and shows them again at 1.5 s, starts moving at 0.5 s and
 * schedules reset after timeAlive. At 2 s it picks the top or bottom angle at random. ins points
 * to the instance that woke last, so reset can be reached from outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill3WiteOut : MonoBehaviour {

	public GameObject target;
	bool isRun;
	public string nameTarget;
	public Transform transThis;
	public Transform _parent;
	public Vector2 pos;
	public float radianTop, radianBottom, timeAlive;
	public List<GameObject> listChild;

	public static Skill3WiteOut ins;
	public bool isTrigger;

	void Awake () {
		ins = this;
	}
	void OnEnable () { 
		target = GameObject.Find (nameTarget);
		StartCoroutine (delayRun (0.5f));
		isTrigger = false;

		transThis.SetParent (null);
		transThis.Rotate (Vector3.zero);
		StartCoroutine (enableChild (0, false));
		StartCoroutine (enableChild (1.5f, true));

		Invoke ("reset", timeAlive);

		// Random.Range with ints excludes the upper bound, so num is 0 or 1 and each branch has
		// the same chance.
		int num = Random.Range (0, 2);
		if (num == 0)
			StartCoroutine (runTop (2));
		else if (num == 1) {
			StartCoroutine (runBottom (2));
		}
	}

	void Update () {
		if (isRun)
			transThis.position = Vector2.MoveTowards (transform.position, target.transform.position, 0.15f);
	}

	IEnumerator delayRun (float times) {
		yield return new WaitForSeconds (times);
		isRun = true;
	}

	IEnumerator enableChild (float times,bool check) {
		yield return new WaitForSeconds (times);
		for (int i = 0; i < listChild.Count; i++) {
			listChild [i].SetActive (check);
		}
	}
	public void reset () {
		// Indexes 0 and 1 are used directly, so listChild needs at least two entries.
		listChild [0].SetActive (false);
		listChild [1].SetActive (false);
		isRun = false;
		transThis.SetParent (_parent);
		rotate (0, 0);
		transThis.localPosition = new Vector2 (0, 5);
		transThis.gameObject.SetActive (false);
	}

	IEnumerator runTop (float times) {
		yield return new WaitForSeconds (times);
		rotate (transThis.rotation.z, radianTop);
	}

	IEnumerator runBottom (float times) {
		yield return new WaitForSeconds (times);
		rotate (transThis.rotation.z, radianBottom);
	}

	/// <summary>
	/// iTween.ValueTo tweens a float from _start to _end over 2 s with an ease-out quad curve, and
	/// sends each value to changeRotate on this object.
	/// </summary>
	void rotate (float _start, float _end) {
		iTween.ValueTo (gameObject, iTween.Hash ("from", _start, "to", _end, "time", 2f,
			"onupdatetarget", gameObject, "onupdate", "changeRotate", "easetype", iTween.EaseType.easeOutQuad)
		);
	}

	void changeRotate (float _val) {
		// The value is applied as a z angle in degrees, so radianTop and radianBottom are read as
		// degrees here.
		transThis.rotation = Quaternion.Euler (0, 0, _val);
	}

}
