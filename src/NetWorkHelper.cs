/*
 * Posts form data to a URL and reports the reply text to onSuccess, or the fixed string "Error" to
 * onFail. callAPI is a coroutine, so the caller must run it with StartCoroutine, as AWAds does.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using System.Collections.Generic;

using System.Collections;
using System;

public class NetWorkHelper : MonoBehaviour
{
    public IEnumerator coroutine;
    // Use this for initialization
    void Start()
    {

    }

    public IEnumerator callAPI(string URL, Dictionary<string, string> datas, System.Action<string> onSuccess, System.Action<string> onFail)
    {
        var body = new WWWForm();
        foreach (KeyValuePair<string, string> entry in datas)
        {
            body.AddField(entry.Key, entry.Value);
        }
        UnityWebRequest www = UnityWebRequest.Post(URL, body);
        yield return www.Send();
        // A null callback is simply skipped, and the request is disposed after either branch.
        if (www.isError)
        {
            if (onFail != null)
            {
                onFail.Invoke("Error");
            }
        }
        else
        {
            if (onSuccess != null)
            {
                onSuccess.Invoke(www.downloadHandler.text);
            }
        }
        www.Dispose();
    }



}
