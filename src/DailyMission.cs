/*
 * Tracks daily mission progress. doneDaily counts completed dailies in a preference. The other
 * methods copy mission data into the listUI rows, either from a freshly built DailyArchieClass or
 * from DataHelper, reset finished rows, or join the rows' values into a backup string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyMission : MonoBehaviour
{
	public List<ArchieUI> listUI;
	int num;

	void OnEnable ()
	{
		num = GameSave.ReadPlayerPrefebsInt("DONE_DAILY");
	}

	public void doneDaily ()
	{
		num = GameSave.ReadPlayerPrefebsInt("DONE_DAILY") + 1;
		GameSave.WritePlayerPrefebsInt("DONE_DAILY", num);

		// Only the call that reaches exactly 4 adds a completed task; later calls keep counting
		// without adding more.
		if (num == 4) {
			GameSave.addCompleteTask (1);
		}
	}

	public void loadArchie ()
	{
		DailyArchieClass archie = new DailyArchieClass ();

		archie.init ();
		List<GameArchie> listArchie = archie.archies;
		// listArchie needs at least listUI.Count entries, because the two lists are matched by
		// index.
		for (int i = 0; i < listUI.Count; i++) {
			listUI [i].getCode (listArchie [i].getCode ());
			listUI [i].getDescriptions (listArchie [i].getName ());
			listUI [i].getimgFIll (listArchie [i].getFIll ());
			listUI [i].getPercent (listArchie [i].getPercent ());
			listUI [i].getTextReward (listArchie [i].getRewardGoldDiamond ());

			listUI [i].getMaxPercent (listArchie [i].getMaxPercent ());
		}
	}

	public void restore ()
	{
		GameSave.isClickRestore = false;		
		for (int i = 0; i < listUI.Count; i++) {
			listUI [i].getDataFromServer(DataHelper.ins.listDaily[i]);
		}
	}

	public void clearMission ()
	{
		DailyArchieClass archie = new DailyArchieClass ();
		archie.init ();
		List<GameArchie> listArchie = archie.archies;
		for (int i = 0; i < listUI.Count; i++) {
			listUI [i].clearMission ();

			if (listUI [i].isClearAndReset ()) {
				listUI [i].resetPercent (listArchie [i].resetPercent ());
			}
		}
	}

	public string getValBackup ()
	{
		string str = string.Empty;
		for (int i = 0; i < listUI.Count; i++) {
			// Every value gets a trailing comma, so three rows give "a,b,c,".
			str += listUI [i].getValueBackupMission () + ",";
		}
		GameSave.strDaily = str;
		return str;
	}
}
