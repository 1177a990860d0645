/*
 * Update does nothing while isDelay is true, and Start clears it after 0.5 seconds. After that,
 * Update starts loading nameScene asynchronously once, then shows its progress on a fill bar and
 * as percentage text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{
	public Image LoadingBar;

	private AsyncOperation async;

	public string nameScene;

	public Text txtLoading;

	public bool isDelay;

	private void Start()
	{
		StartCoroutine(delayRun());
	}

	private IEnumerator delayRun()
	{
		yield return new WaitForSeconds(0.5f);
		isDelay = false;
	}

	private void Update()
	{
		if (isDelay)
		{
			return;
		}
		if (async == null)
		{
			async = Application.LoadLevelAsync(nameScene);
			async.allowSceneActivation = true;
			LoadingBar.gameObject.SetActive(value: true);
		}
		else if (!async.isDone)
		{
			LoadingBar.fillAmount = async.progress;
			// Progress 0.45 gives "Loading 45%".
			int num = Mathf.RoundToInt(LoadingBar.fillAmount * 100f);
			txtLoading.text = "Loading " + num + "%";
		}
		else
		{
			async.allowSceneActivation = false;
		}
	}
}
