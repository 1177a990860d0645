/*
 * Shows the gold count: it reads GameSave's gold on enable, UpdateGold shows any value passed in,
 * and getCurrentGold reads the saved amount again. ins is set in Awake for access from other
 * scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Top : MonoBehaviour {
	public static Top ins;
	public Text txtGold;
	private void Awake()
	{
		ins = this;
	}
	// Use this for initialization
	void OnEnable () {
		txtGold.text = GameSave.getGold().ToString();
	}

	public void UpdateGold(int num) {
		txtGold.text = num.ToString();
	}

	public void getCurrentGold()
	{
		txtGold.text = GameSave.getGold().ToString();
	}
}
