/*
 * When the C key is pressed, saves a screenshot at twice the screen resolution into the data
 * folder, then logs once the file exists.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ScreenCaptureHelper : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            StartCoroutine(capture());
        }
    }

    IEnumerator capture()
    {
        yield return new WaitForSeconds(0F);
        // The file is named after Time.time, so captures taken at different times get different
        // names.
        string path = Application.dataPath + "/" + Time.time.ToString() + "..png";
        Application.CaptureScreenshot(path,2);
        yield return new WaitUntil(() => File.Exists(path));
        Debug.Log("Doneeeeeeeeeeeeeeeee");
    }
}
