/*
 * Drives a tabbed panel with a scrolling strip. preview and next tween the strip's x by 350 units
 * over 0.2 s through iTween, which calls moveContent on every update with the interpolated value.
 * click shows one tab's highlight and group and dims the others.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinController : MonoBehaviour {

	public RectTransform _content;
	public Image[] btn_spr;
	public Text[] btn_txt;
	public GameObject[] groups;
	public Color cl;
	void runScrollView(float _start,float _end){

        iTween.ValueTo(gameObject, iTween.Hash(
			"from", _start,
			"to", _end,
			"time", 0.2f,
			"onupdatetarget", gameObject,
			"onupdate", "moveContent",
			"easetype", iTween.EaseType.easeOutQuad));

	}


	void moveContent(float _val){
		// y and z are reset to 0 on every tween step.
		_content.transform.localPosition = new Vector3 (_val, 0f, 0f);
	}


	public void preview(){
		runScrollView (_content.transform.localPosition.x, _content.transform.localPosition.x - 350);
	}

	public void next(){
		runScrollView (_content.transform.localPosition.x, _content.transform.localPosition.x+350);
	}


	public void click(int index){

		// groups and btn_txt must have at least as many entries as btn_spr, because they are
		// indexed by the same i.
		for (int i = 0; i < btn_spr.Length; i++) {
			if (i == index) {
				btn_spr [i].gameObject.SetActive (true);
				groups [i].SetActive (true);
				btn_txt [i].color = Color.white;
			} else {
				btn_spr [i].gameObject.SetActive (false);
				groups [i].SetActive (false);
				btn_txt [i].color = cl;
			}
		}
	}
}
