/*
 * Fetches one promoted game from an ad endpoint, shows its icon and name, and opens its store page
 * on click. Start sets os and calls reCall, which posts the package and os through NetWorkHelper.
 * onSuccess reads the icon URL, name and store link, then downloadIcon turns the image into the
 * icon sprite and shows holder. Unless isNotMove is set, downloadIcon also turns on move so Update
 * bounces the icon inside a box of plus or minus maxX by plus or minus maxY.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LitJson;

public class AWAds : MonoBehaviour
{
    public GameObject objParent;
    public Text txtNameGame;
    bool move;
    public Vector3 startVec;
    public float speed;
    public float maxX;
    public float maxY;
    public GameObject holder;
    public NetWorkHelper NH;
    public Image icon;
    string urlStore;
    public string os;
    public GameObject effect;
    RectTransform rect;
    public bool isNotMove;
    string nameGame = string.Empty;
    public bool isNewGameDialog = false;

    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static AWAds awads;

    private void Awake()
    {
        awads = this;
    }
    void Start()
    {
        rect = GetComponent<RectTransform>();
        // Overwrites any os set in the Inspector, so onSuccess reads link_chplay unless os is
        // changed later.
        os = "android";
        reCall();
    }

    public void reCall()
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("package", "com.example.dragonfight");
        data.Add("os", os);
        StartCoroutine(NH.callAPI("https://ads.example/getAdsGame.php", data, onSuccess, onFail));
    }

    public bool haveSprites()
    {
        if (icon.sprite == null)
        {
            return false;
        }
        return true;
    }

    // Call IEnu update ICon
    public void checkreCallGetSprites()
    {
        if (!haveSprites())
        {
            reCall();
        }
    }
    void onSuccess(string res)
    {
        try
        {
            // A reply that is not JSON or lacks a key throws and is only logged; fields read
            // before the failing key keep their new values.
            JsonData json = JsonMapper.ToObject(res)["data"];
            string iconURL = json["icon"].ToString();
            nameGame = json["name"].ToString();
            if (os.Equals("android"))
            {
                urlStore = json["link_chplay"].ToString();
            }
            else
            {
                urlStore = json["link_appstore"].ToString();
            }

            StartCoroutine(downloadIcon(null, iconURL));

        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void onFail(string res)
    {

    }

    public void iconOnClick()
    {
        Application.OpenURL(urlStore);
    }


    IEnumerator downloadIcon(Action callBack, string url)
    {
        UnityWebRequest request = UnityWebRequest.GetTexture(url);
        yield return request.Send();
        if (request.isError)
        {
            Debug.Log(request.error);
        }
        else
        {
            Texture2D icon_img = ((DownloadHandlerTexture)request.downloadHandler).texture;
            Rect texRect = new Rect(0, 0, icon_img.width, icon_img.height);
            icon.sprite = Sprite.Create(icon_img, texRect, new Vector2(0f, 0f), 1);
            holder.SetActive(true);
            // The name text is set only for the new-game dialog and only when objParent is
            // assigned.
            if (objParent != null && isNewGameDialog && icon)
            {
                txtNameGame.text = nameGame;
            }
            if (!isNotMove)
            {
                move = true;
            }
        }
        request.Dispose();
    }

    private void Update()
    {
        if (move)
        {
            transform.Translate(startVec * speed * Time.deltaTime);
            // With maxX 200, once x reaches 200 or more the x direction flips, so the icon heads
            // back inward; the y axis works the same way with maxY.
            if (rect.localPosition.x >= maxX || rect.localPosition.x <= -maxX)
            {
                startVec.x = -startVec.x;
            }
            if (rect.localPosition.y >= maxY || rect.localPosition.y <= -maxY)
            {
                startVec.y = -startVec.y;
            }
        }
    }
}
