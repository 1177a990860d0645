/*
 * A portal that catches enemy skills. On enable it sits at (-7, 1.5) at scale 0.3, clears its
 * catch count and ready markers, opens the port after a scaled 0.95 s and schedules reset after a
 * scaled 6 s. If nothing has been caught after 1.5 s, check ends it early. Each caught skill first
 * lights a ready marker, then is mirrored, placed next to a listGO slot and sent homing toward
 * objPortParent. reset closes the port, returns to _parent and deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill3Janembar : MonoBehaviour {

	public List<GameObject> listGO;
	public List<GameObject> listReady;
	public Transform _parent;
	Transform thisTrans;
	int num;
	public GameObject objPortParent;
	public BoxCollider2D coll;

	void OnEnable () {
		thisTrans = transform;
		thisTrans.parent = null;
		thisTrans.position = new Vector2 (-7, 1.5f);
		thisTrans.localScale = new Vector2 (0.3f, 0.3f);
		num = 0;
		coll.enabled = true;
		// This 1.5 s wait is not scaled by the enemy time factor, unlike the port and reset
		// timers.
		StartCoroutine (check (1.5f));
		for (int i = 0; i < listReady.Count; i++) {

			listReady [i].SetActive (false);
		}
		// An earlier use that gave up early leaves its reset pending.
		CancelInvoke ();
		Invoke ("enablePort", 0.95f*GameSave.config_timeControl_enemy);
		Invoke ("reset", 6f*GameSave.config_timeControl_enemy);
	}

	IEnumerator check (float times) {
		yield return new WaitForSeconds (times);
		// A count of 0 means no enemy skill entered the field in time.
		if (num == 0) {
			reset ();
		}
	}

	void enablePort () {
		objPortParent.SetActive (true);
	}

	void reset () {
		objPortParent.SetActive (false);
		thisTrans.SetParent (_parent);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// num counts caught skills: 1 goes to slot 0, 2 to slot 2, 3 to slot 1; the third catch also
	/// disables the field collider, which the next enable turns back on.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.tag.Equals ("skill_enemy")) {
			num++;
			if (num == 1) {
				StartCoroutine (navigate (0.5f, coll.gameObject, 0));
			} 
			if (num == 2) {
				StartCoroutine (navigate (0.75f, coll.gameObject, 2));
			}
			if (num == 3) {
				// The parameter named coll hides the field of the same name, so this.coll is
				// needed to reach the portal's own BoxCollider2D.
				this.coll.enabled = false;
				StartCoroutine (navigate (0.75f, coll.gameObject, 1));
			}
		}
	}

	/// <summary>
	/// Only the first wait is scaled, and the second is times + 0.5 s unscaled. With a factor of 1,
	/// slot 2 lights its marker at 0.75 s, and the skill is moved 1.25 s after that.
	/// </summary>
	IEnumerator navigate (float times, GameObject obj, int index) {
		yield return new WaitForSeconds (times*GameSave.config_timeControl_enemy);
		listReady [index].SetActive (true);
		yield return new WaitForSeconds (times + 0.5f);
		// The negative x scale mirrors the caught skill so that it faces the other way. It is then
		// placed one unit to the right of the slot.
		obj.transform.localScale = new Vector2 (-0.5f, 0.5f);
		obj.transform.position = new Vector2 (listGO [index].transform.position.x + 1, listGO [index].transform.position.y);
		SkillEnemy sk = obj.GetComponent<SkillEnemy> ();
		sk.runWithTarget ();
		sk.objTarget = objPortParent.transform;
	}
}
