/*
 * Exposes inspector-set color lists for smoke and glow effects through the static ins, which is
 * assigned in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeColorOverLifeTime : MonoBehaviour {
	public List<Color> listStart_Smoke;
	public List<Color> listEnd_Smoke;
	public List<Color> listLongGlow;
	public static ChangeColorOverLifeTime ins;
	private void Awake()
	{
		ins = this;
	}
}
