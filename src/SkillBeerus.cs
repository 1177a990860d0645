/*
 * Homes toward a target found by name and fires four groups of child objects in turn. After the
 * start delay it moves 0.25 units per frame. After a further delay the lists are turned on one
 * second apart, with every delay scaled by the enemy time factor. 1.5 s after the last list it
 * stops and deactivates, staying under whatever parent it has.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillBeerus : MonoBehaviour {
	public List<GameObject> listObj1;
	public List<GameObject> listObj2;
	public List<GameObject> listObj3;
	public List<GameObject> listObj4;

	public GameObject target;
	bool isRun;
	int damage;
	public string nameTarget;

	void OnEnable () {
		damage = GameSave.dame1Enemy;
		target = GameObject.Find(nameTarget);
		// The start delay is scaled twice, here and again in delayRun. With a factor of 2, the
		// wait is 0.75 × 2 × 2 = 3 s.
		StartCoroutine (delayRun (0.75f*GameSave.config_timeControl_enemy));
	}

	void Update () {
		if (isRun)
			transform.position = Vector2.MoveTowards (transform.position, target.transform.position, 0.25f);

	}

	IEnumerator delayRun (float times) {
		yield return new WaitForSeconds (times*GameSave.config_timeControl_enemy);
		isRun = true;
		yield return new WaitForSeconds (0.75f*GameSave.config_timeControl_enemy);
		StartCoroutine (delayRunChild (0));
	}

	IEnumerator delayRunChild (float times) {
		yield return new WaitForSeconds (0f);
		run (listObj1);
		yield return new WaitForSeconds (1f*GameSave.config_timeControl_enemy);
		run (listObj2);

		yield return new WaitForSeconds (1f*GameSave.config_timeControl_enemy);
		run (listObj3);

		yield return new WaitForSeconds (1f*GameSave.config_timeControl_enemy);
		run (listObj4);

		// With a factor of 1, the object deactivates 6 s after enable: 0.75 + 0.75 s before
		// listObj1, three 1 s gaps, then 1.5 s.
		yield return new WaitForSeconds (1.5f*GameSave.config_timeControl_enemy);
		isRun = false;
		gameObject.SetActive (false);
	}

	void run (List<GameObject> objList) {
		for (int i = 0; i < objList.Count; i++) {
			objList [i].SetActive (true);
		}
	}
}
