/*
 * Moves itself to the world point (x, y), and 0.5 s later, scaled by the enemy time factor, starts
 * turning on listGO entries one after another. With isParent set, it returns to parent and
 * deactivates after a fixed 4.5 s. Otherwise, after a scaled 4 s, it only returns to parent and
 * stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill1Omega : MonoBehaviour {

	public Transform parent;
	public float x, y;
	Transform transThis;
	public List<GameObject> listGO;
	public bool isParent;

	void OnEnable () {
		transThis = transform;
		transThis.SetParent (null);
		transThis.position = new Vector2 (x, y);
		Invoke ("delay", 0.5f*GameSave.config_timeControl_enemy);

		if (isParent) {
			Invoke ("reset2", 4.5f);
		} else {
			Invoke ("reset", 4f*GameSave.config_timeControl_enemy);
		}
	}

	void delay () {
		for (int i = 0; i < listGO.Count; i++) {
			// The entries are spaced 0.35 s apart after scaling. With a factor of 1, three entries
			// appear 0, 0.35 and 0.7 s after delay runs.
			StartCoroutine (delayActive (i, i * 0.35f * GameSave.config_timeControl_enemy));
		}
	}

	void reset () {
		transThis.SetParent (parent);
	}

	IEnumerator delayActive (int index, float times) {
		yield return new WaitForSeconds (times);
		listGO [index].SetActive (true);
	}

	void reset2 () {
		transThis.SetParent (parent);
		gameObject.SetActive (false);
	}
}
