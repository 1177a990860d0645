/*
 * Strikes three times at the hero's x position at height targetPos.y. Each strike waits 0.25 s,
 * moves back over the hero, and shows effect and one listGO entry for 1.5 s. It then hides them
 * and resets that entry's local position. After the strike on slot 2 the object returns to _parent
 * and deactivates, so one use lasts about 5.25 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill2DeathSnail : MonoBehaviour {
	[SerializeField]
	List<GameObject> listGO;
	public Transform _parent;
	public Vector2 targetPos;
	public float timeAlive;
	[SerializeField]
	Transform transThis;
	[SerializeField]
	GameObject effect;
	public GameObject _hero;

	int num = -1;

	void OnEnable () {
		
		transThis.SetParent (null);
		_hero = GameController.instance.hero;
		transThis.position = new Vector2 (_hero.transform.position.x,targetPos.y);
		control ();
	}

	void control () {
		
		num++;
		// num starts at -1, so the first strike uses slot 0. A finished run leaves num at 2, so
		// the next enable moves it to 3, which wraps to 0, and the cycle starts at slot 0 again.
		num = num == 3 ? 0 : num;
		StartCoroutine (activeChild (0.25f, num));
	}

	IEnumerator activeChild (float times, int id) {
		yield return new WaitForSeconds (times);
		transThis.position = new Vector2 (_hero.transform.position.x, targetPos.y);
		effect.SetActive (true);
		listGO [id].SetActive (true);
		yield return new WaitForSeconds (1.5f);
		listGO [id].transform.localPosition = Vector2.zero;
		listGO [id].SetActive (false);
		effect.SetActive (false);
		if (num < 2) {
			control ();
		} else {
			transThis.SetParent (_parent);
			transThis.gameObject.SetActive (false);
		}
	}
}
