/*
 * Holds references and settings for a homing skill: a target and its name, its own and parent
 * transforms, a position, a lifetime and its children.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill3_Frost : MonoBehaviour {
	public GameObject target;
	bool isRun;
	public string nameTarget;
	public Transform transThis;
	public Transform _parent;
	public Vector2 pos;
	public float timeAlive;
	public List<GameObject> listChild;
}
