/*
 * Drives the upgrade panel for one skill, whose data comes from the save by this GameObject's
 * name. The level is capped at 10, and the next upgrade costs price * (level + 1). OnEnable reads
 * the gold balance once and calls init, which fills the texts, dims the button when that cached
 * gold is short, and switches to the max view at level 10. upgrade checks the unlock first and
 * then the gold. It raises the level, passes the cost to USC, takes the gold and refreshes the top
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkillUI : MonoBehaviour {

    public Text txtNameSkill;
    public Text txtDamage, txtLvSkillUpgraded;
    public Text txtNeedGold, txtNeedExp;
    public GameObject objUpgradeMax, btnUpgrade;
    public GameObject objNormal, objMax;
    public int idSkill;

    int levelSkill;
    SkillHero sh;
    Player pl;
    public UpgradeSkillController USC;
    /// <summary>
    /// Read only in OnEnable, so the balance checks in init and upgrade use the amount from when
    /// the panel was enabled.
    /// </summary>
    int gold;
    Image imgBtnUpgrade;
    Color32 newColor255 = new Color32(255, 255, 255, 255);
    Color32 newColor130 = new Color32(255, 255, 255, 130);
    private void OnEnable()
    {
        gold = GameSave.getGold();
        imgBtnUpgrade = btnUpgrade.GetComponent<Image>();
        init();
    }
    public void init()
    {
        sh = GameSave.getSkill(gameObject.name);
        levelSkill = sh.levelUpgrade;
        txtLvSkillUpgraded.gameObject.SetActive(sh.levelUpgrade >= 1);
        // The badge shows the level before the cap, and the texts below use the capped value.
        txtLvSkillUpgraded.text = levelSkill.ToString();
        levelSkill = levelSkill < 10 ? levelSkill : 10;
        // The cost text is the negated cost. With price 100 and level 2 it shows "-300", and the
        // damage line shows "+ 15 %( Level 3/10 )".
        txtNeedGold.text = ((-sh.price) * (levelSkill + 1)).ToString();
        txtDamage.text = "+ " + 5 * (levelSkill + 1) + " %( Level " + (levelSkill + 1) + "/10 )";
        btnUpgrade.SetActive(!(levelSkill == 10));
        objUpgradeMax.SetActive((levelSkill == 10));
        if (levelSkill == 10)
        {
            showMax();
        }
        if (gold >= (sh.price * (levelSkill + 1)))
        {

            imgBtnUpgrade.raycastTarget = true;
            imgBtnUpgrade.color = newColor255;
        }
        else
        {
            imgBtnUpgrade.raycastTarget = false;
            // Alpha 130 fades the button, and turning off raycastTarget stops it from taking
            // clicks.
            imgBtnUpgrade.color = newColor130;
        }
    }

    private void showMax()
    {
        txtDamage.text = "+ 50 %";
        objNormal.SetActive(false);
        objMax.SetActive(true);
        // Only names SKILL 1 to SKILL 5 save a max flag; any other name saves nothing.
        switch (gameObject.name)
        {
            case "SKILL 1":
                GameSave.WritePlayerPrefebsInt("UPGRADE_KILLMAX_1", 1);
                break;
            case "SKILL 2":
                GameSave.WritePlayerPrefebsInt("UPGRADE_KILLMAX_2", 1);
                break;
            case "SKILL 3":
                GameSave.WritePlayerPrefebsInt("UPGRADE_KILLMAX_3", 1);
                break;
            case "SKILL 4":
                GameSave.WritePlayerPrefebsInt("UPGRADE_KILLMAX_4", 1);
                break;
            case "SKILL 5":
                GameSave.WritePlayerPrefebsInt("UPGRADE_KILLMAX_5", 1);
                break;
        }
        Debug.Log("show Max: " +gameObject.name+"lv: "+levelSkill);
    }
    /// <summary>
    /// Charges the shown cost, price * (level + 1), when the gold covers it.
    /// </summary>
    public void accept()
    {
        int _need = sh.price * (levelSkill + 1);
        if (GameSave.getGold() < _need)
        {
            DialogController.ins.showDialogNotEnoughtGold_Upgrade();
            return;
        }
        levelSkill++;
        sh.addLevelUpgrade(1);

        btnUpgrade.SetActive(!(levelSkill == 10));
        objUpgradeMax.SetActive(levelSkill == 10);

        levelSkill = levelSkill < 10 ? levelSkill : 10;
        txtNeedGold.text = ((-sh.price) * (levelSkill + 1)).ToString();
        txtDamage.text = "+ " + 5 * (levelSkill + 1) + " %( Level " + (levelSkill + 1) + "/10 )";
        USC.upgrade(_need);
        GameSave.addGold(-_need);
        Top.ins.getCurrentGold();
    }

    public void upgrade()
    {
        // A skill whose id is above the current SSJ value asks for unlocking, whatever the gold.
        if (GameSave.getCurrentSSJ() < idSkill)
        {
            USC.showTextPleaseUnlock(idSkill);
        }
        else
        {
            // The first test uses the gold cached in OnEnable and the second the live balance;
            // both must cover the cost.
            if (gold >= (sh.price * (levelSkill + 1)))
            {
                int _gold = GameSave.getGold();
                int _need = sh.price * (levelSkill + 1);
                if (_gold >= _need)
                {
                    levelSkill++;
                    txtLvSkillUpgraded.gameObject.SetActive(levelSkill >= 1);
                    txtLvSkillUpgraded.text = levelSkill.ToString();
                    sh.addLevelUpgrade(1);

                    btnUpgrade.SetActive(!(levelSkill == 10));
                    objUpgradeMax.SetActive(levelSkill == 10);

                    levelSkill = levelSkill < 10 ? levelSkill : 10;
                    txtNeedGold.text = ((-sh.price) * (levelSkill + 1)).ToString();
                    txtDamage.text = "+ " + 5 * (levelSkill + 1) + " %( Level " + (levelSkill + 1) + "/10 )";

                    USC.upgrade(_need);
                    DialogController.ins.showDialogUpgradeSkillSuccess();
                    GameSave.addGold(-_need);
                    Top.ins.getCurrentGold();


                    // Reaching level 10 here also switches to the max view and saves the skill's
                    // max flag.
                    if (levelSkill == 10)
                    {
                        btnUpgrade.SetActive(!(levelSkill == 10));
                        objUpgradeMax.SetActive(levelSkill == 10);
                        showMax();
                    }
                }

                else
                {
                    DialogController.ins.showDialogNotEnoughtGold_Upgrade();
                }
            }
            else
            {
                DialogController.ins.showDialogNotEnoughtGold_Upgrade();
            }
        }
    }
}
