/*
 * Shows the player's level, scrolls a content panel up or down by a fixed step with iTween, and
 * opens a dialog naming the hero level that must be unlocked first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeSkillController : MonoBehaviour {

    public Text txtLevel;
    public Text txtExp;
    public Image slider;

    Player pl;
    public RectTransform _content;

    public GameObject dialogPleaseUnlock;
    public Text txtPleaseUnlock;
    void OnEnable()
    {
        // The player is fetched once per enable; upgrade later reads level from this cached object
        // and ignores its argument.
        pl = GameSave.getPlayer();
        txtLevel.text = pl.level.ToString();
    }


    public void upgrade(int _val)
    {
        txtLevel.text = pl.level.ToString();
    }

    void runScrollView(float _start, float _end)
    {
        // The "onupdate" name must match moveContent exactly, because iTween calls it by name
        // through messages.
        iTween.ValueTo(gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.2f, "onupdatetarget", gameObject, "onupdate", "moveContent",
           "easetype", iTween.EaseType.easeOutQuad));
    }

    void moveContent(float _val)
    {
        _content.transform.localPosition = new Vector3(0, _val, 0);
    }

    public void top()
    {
        // Each press tweens from the current y by 110 units over 0.2 seconds; top lowers y, and
        // bottom raises it.
        runScrollView(_content.transform.localPosition.y, _content.transform.localPosition.y - 110f);                        
    }
    public void bottom()
    {
        runScrollView(_content.transform.localPosition.y, _content.transform.localPosition.y + 110f);
    }

    public void showTextPleaseUnlock(int level)
    {
        txtPleaseUnlock.text = "Please unlock hero level " + level + " before upgrade this skill";
        
        dialogPleaseUnlock.SetActive(true);
    }
}
