/*
 * Switches the mission screen between the daily tab (id 0) and the trophy tab (id 1). It shows the
 * chosen panel and swaps the highlight object and the label colours. Each tab loads its missions
 * through the restore path when GameSave.isClickRestore is set, and through loadArchie otherwise.
 * The refresh button and error object are hidden when a connection exists or when the trophy tab
 * opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionController : MonoBehaviour
{
    public Image imgBtnDaily, imgBtnGame;
    public GameObject dailyHigh, trophyHigh;
    public Text txtDaily, txtTropy;
    public GameObject objDaily, objGame;
    public Text txtDeadLine;
    public GameObject btnRefresh;
    public GameObject objError;
    public DailyMission dailyMission;
    public TrophyMissionController trophyMission;
    public Color cl;
    private void OnEnable()
    {
        select(0);
        // When offline, the error objects keep whatever state they already had.
        if (checkConnection())
        {
            onError(false);
        }
    }
    void onError(bool check)
    {
        btnRefresh.SetActive(check);
        objError.SetActive(check);
    }
    bool checkConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }

    public void btnReset()
    {
        // Resetting missions needs a connection; when offline the tap does nothing.
        if (checkConnection())
        {
            onError(false);
            GameSave.resetNewMission();
            dailyMission.loadArchie();
        }
    }
    public void select(int id)
    {
        if (id == 0)
        {
            dailyHigh.SetActive(true);
            trophyHigh.SetActive(false);
            txtDaily.color = Color.white;
            txtTropy.color = cl;
            objDaily.SetActive(true);
            objGame.SetActive(false);
                                      
            // After a restore, dailyMission.restore runs before clearMission.
            if (GameSave.isClickRestore)
            {
                dailyMission.restore();
                dailyMission.clearMission();
            }
            else
            {
                dailyMission.loadArchie();
            }
        }
        if (id == 1)
        {
            dailyHigh.SetActive(false);
            trophyHigh.SetActive(true);
            txtDaily.color = cl;
            txtTropy.color = Color.white;
            objDaily.SetActive(false);
            objGame.SetActive(true);
               
            if (GameSave.isClickRestore)
            {
                trophyMission.getDataFromServer();
                trophyMission.checkClearMission();
            }
            else
            {
                trophyMission.loadArchie();
            }
            
                // The trophy tab hides the error objects without checking the connection.
                onError(false);

        }
    }
}
