/*
 * Tracks two one-time free-coin rewards, liking a page and rating, through player prefs keys. "NO"
 * means a reward is still claimable and "YES" means it was claimed. Each reward shows its first
 * object until it is claimed and its behind object afterwards.
 */
using UnityEngine;

public class FreeCoinController : MonoBehaviour
{
    public GameObject objLikFirst, objLikeBehind, objRateFirst, objRateBehind;

    private void OnEnable()
    {
        showPair(DEFINE.LIKE_PAGE, objLikFirst, objLikeBehind);
        showPair(DEFINE.RATEUS, objRateFirst, objRateBehind);
    }

    public void LikePage()
    {
        getFree(DEFINE.LIKE_PAGE, objLikFirst, objLikeBehind);
    }
    public void FeedBack()
    {
        if (getFree(DEFINE.RATEUS, objRateFirst, objRateBehind))
        {
            GameSave.navigateURL();
        }
    }

    bool getFree(string key, GameObject objFirst, GameObject objBehind)
    {
        // Any value other than exactly "NO" blocks the claim, so each reward pays out once, and
        // FeedBack opens the link only on that first claim.
        if (!GameSave.ReadPlayerPrefebsString(key).Equals("NO"))
        {
            return false;
        }
        GameSave.WritePlayerPrefebsString(key, "YES");
        showPair(key, objFirst, objBehind);
        DialogController.ins.showDialogFreeCoin();
        return true;
    }

    void showPair(string key, GameObject objFirst, GameObject objBehind)
    {
        bool done = GameSave.ReadPlayerPrefebsString(key).Equals("YES");
        objFirst.SetActive(!done);
        objBehind.SetActive(done);
    }
}
