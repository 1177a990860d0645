/*
 * Base behaviour with coroutine helpers: a delayed callback, a form POST that returns the response
 * text, a texture download turned into a Sprite, and a float tween reported each frame. Each
 * helper starts a coroutine on this component, so it stops if the object is disabled or destroyed
 * before it finishes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

public class YMonobehaviour : MonoBehaviour {

    public Action onDisableCallBack;
    

    public void waitSecondThen(float delay, Action method)
    {
        StartCoroutine(callMethodAfterCor(delay, method));
    }

    IEnumerator callMethodAfterCor(float delay, Action method)
    {
        yield return new WaitForSeconds(delay);
        // A null method is allowed; the wait still runs, and then nothing is called.
        if (method != null)
        {
            method();
        }
    }

    #region POST - DOWNLOAD

    public void POST(string url, Dictionary<string, string> data = null, System.Action<string> onSuccess = null, System.Action<string> onFail = null, float timeOut = 10f, System.Action<string> onTimeOut = null)
    {
        StartCoroutine(postCoroutine(url, data, onSuccess, onFail));
    }

    public void GET_SPRITE(string url, System.Action<Sprite> callBack)
    {
        StartCoroutine(downloadPicture(url, callBack));
    }

    IEnumerator postCoroutine(string url, Dictionary<string, string> data, System.Action<string> onSuccess = null, System.Action<string> onFail = null)
    {
        WWWForm body = new WWWForm();

        // Each dictionary pair becomes one form field; a null dictionary posts an empty form.
        if (data != null)
            foreach (KeyValuePair<string, string> pair in data)
                body.AddField(pair.Key, pair.Value);

        UnityWebRequest request = UnityWebRequest.Post(url, body);
        yield return request.Send();

        // On error onFail receives an empty string rather than the error text; on success
        // onSuccess gets the response body.
        if (request.isError)
        {//HANDLE ERROR
            if (onFail != null)
                onFail(string.Empty);
        }
        else
        {
            if (onSuccess != null)
                onSuccess(request.downloadHandler.text);
        }
        request.Dispose();
    }

    IEnumerator downloadPicture(string url, System.Action<Sprite> callBack)
    {
        UnityWebRequest request = UnityWebRequest.GetTexture(url);
        yield return request.Send();
        // On failure the error is only logged and callBack is never invoked, so callers cannot
        // count on it firing.
        if (request.isError)
        {
            Debug.Log(request.error);
        }
        else
        {
            Texture2D someTexture = (((DownloadHandlerTexture)request.downloadHandler).texture);
            Rect someRect = new Rect(0, 0, someTexture.width, someTexture.height);
            // Pivot (0,0) is the bottom-left corner, and 1.0 means one pixel per world unit, so a
            // 256-pixel-wide texture spans 256 units.
            Sprite someSprite = Sprite.Create(someTexture, someRect, new Vector2(0, 0), 1.0f);
            callBack(someSprite);
        }
        request.Dispose();
    }

    #endregion POST - DOWNLOAD

    public void changeValueInDuration(float startValue, float endValue, float duration, System.Action<float> onUpdate = null, System.Action<float> onCompleted = null)
    {
        StartCoroutine(changeValueInDurationCor(startValue, endValue, duration, onUpdate, onCompleted));
    }

    IEnumerator changeValueInDurationCor(float startValue, float endValue, float duration, System.Action<float> onUpdate, System.Action<float> onCompleted)
    {
        float t = 0f;
        float cur = startValue;
        // t grows by frame time, so the last onUpdate usually falls short of endValue; onCompleted
        // gets endValue itself.
        while (t <= duration)
        {
            // Example: from 0 to 10 over 1 second with 0.25-second frames, onUpdate receives 0,
            // 2.5, 5, 7.5 and 10 as t steps from 0 to 1, and the loop ends when t reaches 1.25.
            cur = Mathf.Lerp(startValue, endValue, t / duration);
            t += Time.deltaTime;

            if (onUpdate != null)
                onUpdate(cur);

            yield return 0;
        }

        if (onCompleted != null)
            onCompleted(endValue);
    }
}
