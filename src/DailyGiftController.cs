/*
 * Runs a seven-day gift calendar. Enabling it starts a 10 s timeout and getData. When the device
 * is not offline, getData builds today's date as dd/MM/yyyy and maps it to Monday=1…Sunday=7. On
 * the day's first open it updates the DAY_n and CHECKIN_DAYGIFT preferences, then parses a fixed
 * JSON gift list and selects today's tile. onSelected decides which claim button shows. getReward
 * pays out the parsed gift, and getRewardVideo pays out a past day without using up today's
 * check-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class DailyGiftController : MonoBehaviour
{
	public Sprite sp_previewDay, sp_currentSelect, sp_nextDay, sp_Gold, sp_peaceGreen;
	public List<GiftUI> listGift;
	public GameObject objChild, objLoading;
	public GameObject notNetworkDialog;
	public GameObject rewardSuccessDialog;
	public GameObject btnGet, btnRecivec, btnWatchVideo;
	public Image imgGift;
	public Text txtAmount;

	public int idSelected;
	public int dayInWeek;

	string dataGet = string.Empty;
	string dataGetTime = string.Empty;

	bool loadDone;

	string reward_code = string.Empty;

	int reward_amount;

	public List<info> infoGift;

	public GameObject dialog_objGold;
	public GameObject dialog_objPeaceBlue;
	public GameObject dialog_objPeaceRed;
	public GameObject dialog_objPeaceGreen;

	public Text txtObjGold;
	public Text txtObjPeaceBlue;
	public Text txtObjPeaceRed;
	public Text txtObjPeaceGreen;

	public GameObject objActive;
	Dictionary<string, int> dicDAYINWEEK = new Dictionary<string, int> {
		{ "Monday", 1 },
		{ "Tuesday", 2 },
		{ "Wednesday", 3 },
		{ "Thursday", 4 },
		{ "Friday", 5 },
		{ "Saturday", 6 },
		{ "Sunday", 7 }
	};

	void OnEnable ()
	{
		StartCoroutine (checkTimeOut ());
		StartCoroutine (getData ());
	}

	bool checkConnection ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		}
		return true;
	}

	IEnumerator checkTimeOut ()
	{
		yield return new WaitForSeconds (10);
		// With no network getData does nothing, so after 10 s the loading view gives way to the
		// no-network dialog.
		if (!loadDone) {
			StopCoroutine (getData ());
			objLoading.SetActive (false);
			notNetworkDialog.SetActive (true);
		}
	}

	[Serializable]
	public class info
	{
		public string date;
		public string code;
		public string amount;
	}

	IEnumerator getData ()
	{

		if (checkConnection ()) {
			dataGet = "{\"errorCode\":0,\"msg\":\"success\",\"data\":[{\"date\":\"1\",\"code\":\"400 GOLD\",\"amount\":\"1\"},{\"date\":\"2\",\"code\":\"600 GOLD\",\"amount\":\"1\"},{\"date\":\"3\",\"code\":\"2 PEACE_GREEN\",\"amount\":\"1\"},{\"date\":\"4\",\"code\":\"800 GOLD\",\"amount\":\"1\"},{\"date\":\"5\",\"code\":\"1000 GOLD\",\"amount\":\"1\"},{\"date\":\"6\",\"code\":\"2 PEACE_GREEN\",\"amount\":\"1\"},{\"date\":\"7\",\"code\":\"1500 GOLD\",\"amount\":\"1\"}]}";
			// Zero padding keeps the text in dd/MM/yyyy form so the ParseExact calls here and in
			// checkNewDay match it; for example, day 5 becomes "05".
			string dayget = DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day.ToString () : DateTime.Now.Day.ToString ();
			string monthget = DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month.ToString () : DateTime.Now.Month.ToString ();

			dataGetTime = dayget + "/" + monthget + "/" + DateTime.Now.Year;

			if (isHaveData (dataGet) && isHaveData (dataGetTime)) {
				objLoading.SetActive (false);
				objChild.SetActive (true);

				loadDone = true;

				StopCoroutine (checkTimeOut ());

				string[] s = dataGetTime.Split ('/');
				string yearFirst = s [2] + "##" + s [1] + "##" + s [0];

				DateTime dt = DateTime.ParseExact (yearFirst, "yyyy##MM##dd", null);
				// The enum name of dt.DayOfWeek is looked up to give dayInWeek; for example,
				// Wednesday gives 3.
				foreach (KeyValuePair<string,int> item in dicDAYINWEEK) {
					if (item.Key == dt.DayOfWeek.ToString ()) {
						dayInWeek = item.Value;
						break;
					}
				}

				// Runs only on the first open of a calendar day, because checkNewDay stores
				// today's date under LASTDAY_DAYGIFT.
				if (!GameSave.ReadPlayerPrefebsString ("LASTDAY_DAYGIFT").Equals (dataGetTime)) {
					checkNewDay (dt);
				}

				JsonData dataJson = JsonMapper.ToObject (dataGet);

				// Entry i of data is the gift for day i+1, and onSelected and getAmountChild index
				// infoGift by the 0-based tile.
				infoGift = JsonMapper.ToObject<List<info>> (dataJson ["data"].ToJson ());

				onSelected (dayInWeek - 1);

				for (int i = 0; i < listGift.Count; i++) {
					listGift [i].getSprites ();
				}
			}
		}

		yield return null;
	}

	/// <summary>
	/// The first opening of a day opens today's gift; in the same week the last day seen, if its
	/// gift was left, and the days skipped since can be claimed by video. A new week starts over.
	/// </summary>
	void checkNewDay (DateTime today)
	{
		// monday is this week's Monday; on a Thursday (dayInWeek 4) it lies three days back.
		DateTime monday = today.AddDays (1 - dayInWeek);
		string lastDay = GameSave.ReadPlayerPrefebsString ("LASTDAY_DAYGIFT");
		if (lastDay != string.Empty) {
			DateTime last = DateTime.ParseExact (lastDay, "dd/MM/yyyy", null);
			// If the last visit was before this week, all seven flags are cleared and the last
			// visit is treated as the previous Sunday, so the loop below flags every day from
			// Monday up to yesterday.
			if (last < monday) {
				for (int i = 1; i <= 7; i++) {
					GameSave.WritePlayerPrefebsInt ("DAY_" + i, 0);
				}
				last = monday.AddDays (-1);
			} else if (PlayerPrefs.GetInt ("CHECKIN_DAYGIFT") >= 1) {
				GameSave.WritePlayerPrefebsInt ("DAY_" + ((last - monday).Days + 1), 1);
			}
			for (DateTime day = last.AddDays (1); day < today; day = day.AddDays (1)) {
				GameSave.WritePlayerPrefebsInt ("DAY_" + ((day - monday).Days + 1), 1);
			}
		}
		// A value of 1 keeps today's Get button visible until getReward clears it.
		PlayerPrefs.SetInt ("CHECKIN_DAYGIFT", 1);
		GameSave.WritePlayerPrefebsString ("LASTDAY_DAYGIFT", dataGetTime);
		DialogController.ins.showDialogNewDay ();
	}

	public void onSelected (int id)
	{
		for (int i = 0; i < listGift.Count; i++) {
			if (i == id) {
				listGift [i].onClick ();
			} else {
				listGift [i].notClick ();
			}
		}

		// idSelected and GameSave.daySelected are 1-based, while id is the 0-based tile index.
		idSelected = id + 1;

		GameSave.daySelected = idSelected;

		string keyPlayerPrefConfig = "DAY_" + idSelected;

		int valInPlayerPrefConfig = GameSave.ReadPlayerPrefebsInt (keyPlayerPrefConfig);

		// Past days show the video button only when their DAY_n flag is 1. Today shows Get while
		// unclaimed and the received button after. Future days hide the video button.
		if (id + 1 < dayInWeek) {
			btnWatchVideo.SetActive (valInPlayerPrefConfig == 1);
		} else if (id + 1 == dayInWeek) {

			int val = PlayerPrefs.GetInt ("CHECKIN_DAYGIFT");

			btnGet.SetActive (val >= 1);
			btnRecivec.SetActive (val < 1);
			btnWatchVideo.SetActive (false);
		} else if (id + 1 > dayInWeek) {
			btnWatchVideo.SetActive (false);
		}

		getAmountChild (id);
	}

	void getAmountChild (int id)
	{
		string val = infoGift [id].code;
		if (val != null && val != string.Empty) {
			// code must read "<amount> <type>"; for example, "400 GOLD" gives amount 400 and code
			// GOLD. A null or empty code leaves the previous values and image in place.
			string[] a = val.Split (' ');
			reward_code = a [1];
			reward_amount = int.Parse (a [0]);
			imgGift.sprite = getSprites (reward_code);
			imgGift.SetNativeSize ();
			txtAmount.text = "x " + reward_amount.ToString ();
		}
	}

	Sprite getSprites (string _val)
	{
		switch (_val) {
		case "GOLD":
			return sp_Gold;

		case "PEACE_GREEN":
			return sp_peaceGreen;

		default:
			return null;
		}
	}

	public void getReward ()
	{
		// Uses the reward parsed by the last getAmountChild call. Types other than GOLD and
		// PEACE_GREEN grant nothing, but the success dialog still shows and the check-in is still
		// cleared.
		switch (reward_code) {
		case "GOLD":
			GameSave.addGold (reward_amount);
			dialog_objGold.SetActive (true);
			dialog_objPeaceGreen.SetActive (false);
			txtObjGold.text = "x " + reward_amount.ToString ();
			break;
		case "PEACE_GREEN":
			GameSave.addPeaceGreen (reward_amount);
			dialog_objPeaceGreen.SetActive (true);
			dialog_objGold.SetActive (false);
			txtObjPeaceGreen.text = "x " + reward_amount.ToString ();

			break;
		}
		rewardSuccessDialog.SetActive (true);
		PlayerPrefs.SetInt ("CHECKIN_DAYGIFT", 0);
		btnGet.SetActive (false);
	}

	public void getRewardVideo ()
	{
		// getReward sets CHECKIN_DAYGIFT to 0. Saving and restoring the value keeps today's own
		// gift claimable after a video reward for another day.
		int checkin = PlayerPrefs.GetInt ("CHECKIN_DAYGIFT");
		getAmountChild (idSelected - 1);
		getReward ();
		PlayerPrefs.SetInt ("CHECKIN_DAYGIFT", checkin);
	}

	bool isHaveData (string _val)
	{
		if (_val == null || _val == string.Empty) {
			return false;
		}
		return true;
	}

	public void closePopUp (GameObject obj)
	{
		obj.GetComponent<Animator> ().Play ("close");
		// After the 0.2 s close animation, the parent of obj is disabled rather than obj itself,
		// and objActive is shown again if it is set.
		StartCoroutine (delayDisable (0.2f, obj.transform.parent.gameObject));
	}

	IEnumerator delayDisable (float times, GameObject obj)
	{
		yield return new WaitForSeconds (times);
		obj.SetActive (false);
		if (objActive != null) {
			objActive.SetActive (true);
		}
	}

	public void watchVideo(string _key){
		// _key is stored under WATCH_VIDEO before any ad shows. Unity Ads is tried first, then
		// AdsManager, and if neither is ready a not-ready dialog appears.
		GameSave.WritePlayerPrefebsString ("WATCH_VIDEO", _key);
		if(UnityAds.unityAds.adsIsReady()){
			UnityAds.unityAds.ShowRewardedAd ();
			btnWatchVideo.SetActive (false);
		}else if (AdsManager.adsManager.adsIsReady ()) {
			AdsManager.adsManager.showRewardVideo ();
			btnWatchVideo.SetActive (false);
		} else {
			DialogController.ins.showDialogVideoNotReady ();
		}
	}
}
