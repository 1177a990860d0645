/*
 * Holds an inspector-assigned reference to an armor object for a boss.
 */
using UnityEngine;

public class Boss1 : MonoBehaviour {

	public GameObject armor20;

}
