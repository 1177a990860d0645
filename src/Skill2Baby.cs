/*
 * Takes each enemy skill that enters its trigger and, after 0.15 s scaled by the enemy time
 * factor, shrinks it to 0.6 and moves it to a listGO slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill2Baby : MonoBehaviour {
	public List<GameObject> listGO;

	int num;

	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.tag.Equals ("skill_enemy")) {
			num++;
			// num is never reset, so slots keep alternating across uses: the first catch goes to
			// slot 0, the second to slot 2 and the third to slot 0 again.
			if (num % 2 != 0) {
				StartCoroutine (navigate (0.15f*GameSave.config_timeControl_enemy, coll.gameObject, 0));
			} else if (num % 2 == 0) {
				StartCoroutine (navigate (0.15f*GameSave.config_timeControl_enemy, coll.gameObject, 2));
			}
		} 
	}

	IEnumerator navigate (float times, GameObject obj, int index) {
		yield return new WaitForSeconds (times);
		obj.transform.localScale = new Vector2 (0.6f, 0.6f);
		obj.transform.position = listGO [index].transform.position;
	}
}
