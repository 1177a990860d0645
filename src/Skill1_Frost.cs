/*
 * Detaches itself, shows all of its children after 0.15 s, and after timeAlive returns to _parent
 * and deactivates.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill1_Frost : MonoBehaviour {
	[SerializeField]
	Transform _parent;
	[SerializeField]
	float timeAlive;
	public List<GameObject> listChild;
	[SerializeField]
	Transform thisTransform;
	void OnEnable () {
		thisTransform.SetParent (null);
		// The parent is null at this point, so this local position is the world point (2.5, 1.5).
		thisTransform.localPosition = new Vector2(2.5f, 1.5f);
		Invoke ("enableChild", 0.15f);
		Invoke ("reset", timeAlive);
	}

	void enableChild () {
		for (int i = 0; i < listChild.Count; i++) {
			listChild [i].SetActive (true);
		}
	}

	void reset () {
		thisTransform.SetParent (_parent);
		thisTransform.gameObject.SetActive (false);
	}
}
