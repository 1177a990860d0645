using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cool-down on the video mask of the armour or pea button: the mask's fill falls from full to
/// empty, and that item's video offer stays closed until it ends.
/// </summary>
public class fillVideo : MonoBehaviour
{
	public float timeWait = 10f;

	private Image imgMask;

	private bool isRun;

	public void run()
	{
		imgMask = GetComponent<Image>();
		imgMask.fillAmount = 1f;
		isRun = true;
		setOK(false);
	}

	void Update()
	{
		if (!isRun)
		{
			return;
		}
		imgMask.fillAmount = Mathf.MoveTowards(imgMask.fillAmount, 0f, Time.deltaTime / timeWait);
		if (imgMask.fillAmount <= 0f)
		{
			isRun = false;
			setOK(true);
			gameObject.SetActive(false);
		}
	}

	void setOK(bool ok)
	{
		if (GUIINGAME.ins.fillVideosArmor == this)
		{
			GameSave.isWatchVideoOKArmor = ok;
		}
		else
		{
			GameSave.isWatchVideoOKPeace = ok;
		}
	}
}
