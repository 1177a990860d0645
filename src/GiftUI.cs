/*
 * Sets one daily-gift slot's look from DailyGiftController.dayInWeek and shows the collect or
 * received button when today's slot is tapped. getSprites needs the Image cached in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftUI : MonoBehaviour
{
    Image thisImg;
    public DailyGiftController DGC;
    private int curDay;
    public int id;
    public GameObject selected;
    void OnEnable()
    {
        thisImg = GetComponent<Image>();
    }

    public void getSprites()
    {
        curDay = DGC.dayInWeek;

        // id is zero-based and dayInWeek is compared one-based; with dayInWeek 3, ids 0 and 1 get
        // the past-day sprite, id 2 is marked selected, and ids 3 and up get the next-day sprite.
        if (id < (curDay))
        {



            if (id == (curDay - 1))
            {
                selected.SetActive(true);
                previewDay();
            }
            else
            {
                previewDay();
            }


        }
        else
        {
            nextDay();
        }
    }

    void previewDay()
    {
        thisImg.sprite = DGC.sp_previewDay;
    }

    void nextDay()
    {
        thisImg.sprite = DGC.sp_nextDay;
    }

    void currentDay()
    {
        thisImg.sprite = DGC.sp_currentSelect;
    }

    public void onClick()
    {
        selected.SetActive(true);
        int cDay = DGC.dayInWeek;
        if (id == (cDay - 1))
        {
            DGC.idSelected = id;

            // A stored value of 1 shows the collect button; any other value shows the received
            // one.
            int flag = GameSave.ReadPlayerPrefebsInt("CHECKIN_DAYGIFT");
            DGC.btnGet.SetActive(flag == 1);

            DGC.btnRecivec.SetActive(!(flag == 1));
        }
        else
        {
            DGC.btnGet.SetActive(false);

            DGC.btnRecivec.SetActive(false);
        }



    }

    public void notClick()
    {
        selected.SetActive(false);
    }
}
