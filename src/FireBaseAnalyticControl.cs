/*
 * Keeps a static ins reference, set to the latest instance in Awake, so callers reach it as
 * FireBaseAnalyticControl.ins. Start then runs Init, and the public methods take a level number or
 * an id string.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBaseAnalyticControl : MonoBehaviour
{


    public static FireBaseAnalyticControl ins;
    private void Awake()
    {
        ins = this;
    }
    void Start()
    {
        Init();
    }


    void Init()
    {

    }

    void analyticLogin()
    {

    }

    public void AnalyticLevelPassed(int level)
    {

    }
    public void AnalyticLevelFailed(int level)
    {

    }
    public void AnalyticClickBuyIAP(string id)
    {

    }
    public void AnalyticCancelBuyIAP(string id)
    {

    }
    public void AnalyticWatchVideoPlayAdmob()
    {

    }
    public void AnalyticWatchVideoPlayUnityAds()
    {

    }

}
