/*
 * Moves itself to the world point (x, y) and turns on listGO entries one by one, 0.35 s apart
 * after scaling by the enemy time factor. After a fixed 3.5 s that is not scaled, it returns to
 * parent and deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill2Beerus : MonoBehaviour {
	public Transform parent;
	public float x, y;
	Transform transThis;
	public List<GameObject> listGO;
	void OnEnable () {
		transThis = transform;
		transThis.SetParent (null);
		transThis.position = new Vector2 (x, y);
		for (int i = 0; i < listGO.Count; i++) {
			StartCoroutine (delayActive (i, i * 0.35f * GameSave.config_timeControl_enemy));
		}
		Invoke ("reset", 3.5f);
	}

	void reset () {
		transThis.SetParent (parent);
		gameObject.SetActive (false);
	}
	IEnumerator delayActive (int index, float times) {
		yield return new WaitForSeconds (times);
		listGO [index].SetActive (true);
	}

}
