/*
 * Shows a popup with an image and text: Awake publishes the instance in ins, onShow activates the
 * parent and plays "open", and the text-only overload uses beanGreen at a fixed 196×158 size.
 * onClose plays "close" and hides the parent 0.3 seconds later, so the animation can run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GeneralPopup : MonoBehaviour
{
	public static GeneralPopup ins;

	public Animator _anim;

	public Image img;

	public Text txtContent;

	public GameObject parrent;

	public Sprite beanGreen;

	private void Awake()
	{
		ins = this;
	}

	public void onShow(Sprite spr, string txt)
	{
		parrent.SetActive(true);
		_anim.Play("open");
		img.sprite = spr;
		img.SetNativeSize();
		txtContent.text = txt;
	}

	public void onShow(string txt)
	{
		parrent.SetActive(true);
		_anim.Play("open");
		img.sprite = beanGreen;
		img.rectTransform.sizeDelta = new Vector2(196f, 158f);
		txtContent.text = txt;
	}

	public void onClose()
	{
		_anim.Play("close");
		StartCoroutine(delay());
	}

	private IEnumerator delay()
	{
		yield return new WaitForSeconds(0.3f);
		parrent.SetActive(false);
	}
}
