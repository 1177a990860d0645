/*
 * Closes a popup by playing its "close" animation and hiding its parent 0.2 seconds later. It then
 * brings objActive back to full opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClosePopup : MonoBehaviour {

    public UIPanel objActive;
    public GameObject objScale0;
    public void closePopUp(GameObject obj)
    {
        // obj must have an Animator and a parent, because the parent is what gets hidden.
        obj.GetComponent<Animator>().Play("close");
        StartCoroutine(delayDisable(0.2f, obj.transform.parent.gameObject));
    }

    private IEnumerator delayDisable(float times, GameObject obj)
    {
        yield return new WaitForSeconds(times);
        obj.SetActive(false);
        if (objActive != null)
        {
            objActive.alpha = 1;
        }
    }
    public void scaleGameObject()
    {
        objScale0.transform.localScale = Vector2.zero;
    }

}
