/*
 * Shows a level button's number and masks and locks it when its id is above the given level,
 * unless the save reports the maximum level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelUI : MonoBehaviour
{
    public GameObject objLock;
    public GameObject objMask;

    public int id;
    public Text txtLevel;
    public void readData(int _lv)
    {
        if (!GameSave.isMaxLevel())
        {
            objMask.SetActive(id > _lv);
            objLock.SetActive(id > _lv);
        }
        else
        {
            objMask.SetActive(false);
            objLock.SetActive(false);
        }

        txtLevel.text = id.ToString();
    }
}
