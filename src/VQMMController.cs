using System.Collections;
using UnityEngine;

/// <summary>
/// The lucky wheel: a spin spends one SPIN, turns the wheel to a random stop and pays the number
/// of the slice that Target_VQMM reads under the pointer as gold.
/// </summary>
public class VQMMController : MonoBehaviour
{
	public Transform wheel;
	public Target_VQMM target;
	public float timeSpin = 4f;

	bool isSpin;

	public void spin()
	{
		if (isSpin)
		{
			return;
		}
		int numSpin = GameSave.ReadPlayerPrefebsInt(DEFINE.SPIN);
		if (numSpin <= 0)
		{
			DialogController.ins.showDialogNotEnoughtSpin();
			return;
		}
		GameSave.WritePlayerPrefebsInt(DEFINE.SPIN, numSpin - 1);
		StartCoroutine(rotate());
	}

	IEnumerator rotate()
	{
		isSpin = true;
		float start = wheel.eulerAngles.z;
		float angle = 360f * 5 + Random.Range(0f, 360f);
		for (float time = 0; time < timeSpin; time += Time.deltaTime)
		{
			float t = time / timeSpin;
			wheel.rotation = Quaternion.Euler(0, 0, start + angle * (1 - (1 - t) * (1 - t)));
			yield return null;
		}
		wheel.rotation = Quaternion.Euler(0, 0, start + angle);
		// The pointer reads its slice in the next physics steps.
		yield return new WaitForSeconds(0.1f);
		GameSave.addGold(target._val);
		Top.ins.getCurrentGold();
		GameSave.addSpinLucky(1);
		DialogController.ins.showDialogRewardLuckyWheel();
		isSpin = false;
	}
}
