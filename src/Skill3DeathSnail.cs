/*
 * On enable, finds the target by name and after 0.75 s starts moving toward it at 0.25 units per
 * frame. 0.75 s later it turns on listObj1, then listObj2 one second after that. One more second
 * later it stops, returns to _parent at local (0, 9) and deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill3DeathSnail : MonoBehaviour {

	public List<GameObject> listObj1;
	public List<GameObject> listObj2;
	public GameObject target;
	bool isRun;
	public string nameTarget;
	public Transform _parent;

	void OnEnable () {
		// GameObject.Find returns null when no active object has this name, and Update reads
		// target.transform as soon as isRun is set.
		target = GameObject.Find(nameTarget);
		StartCoroutine (delayRun (0.75f));
	}

	void Update () {
		// The step is taken once per frame, so the speed in world units depends on the frame rate.
		if (isRun)
			transform.position = Vector2.MoveTowards (transform.position, target.transform.position, 0.25f);

	}

	IEnumerator delayRun (float times) {
		yield return new WaitForSeconds (times);
		isRun = true;
		yield return new WaitForSeconds (0.75f);
		StartCoroutine (delayRunChild (0));
	}

	IEnumerator delayRunChild (float times) {
		yield return new WaitForSeconds (0f);
		run (listObj1);
		yield return new WaitForSeconds (1f);
		run (listObj2);

		yield return new WaitForSeconds (1f);
		isRun = false;
		transform.SetParent (_parent);
		transform.localPosition = new Vector2 (0, 9);
		gameObject.SetActive (false);
	}

	void run (List<GameObject> objList) {
		for (int i = 0; i < objList.Count; i++) {
			objList [i].SetActive (true);
		}
	}
}
