/*
 * A level cell in a horizontal scroll whose width shrinks with distance from the panel center,
 * with scale 1.5 at the center and 1.25 elsewhere.
 */
using UnityEngine;
using System;

public class ScrollSelectLevel : MonoBehaviour {

	Transform myTrans;
	UIPanel myPanel;
	UIWidget myWidget;
	
	/// <summary>
	/// Must be positive. At zero the expression below becomes NaN, and Convert.ToInt32 throws on
	/// NaN.
	/// </summary>
	public int cellWidth;
	float downScale;
	float pos, dist;
    public GameObject selected;

    void Start () {
		
		myTrans = transform;
		myPanel = myTrans.parent.parent.GetComponent<UIPanel> ();
		myWidget = GetComponent<UIWidget> ();
		downScale = 0.35f;
	}

    void onSelected()
    {
        selected.SetActive(true);
    }
    void offSelected()
    {
        selected.SetActive(false);
    }

	void FixedUpdate(){
		pos = myTrans.localPosition.x - myPanel.clipOffset.x;
		dist = Mathf.Clamp (Mathf.Abs (pos), 0, cellWidth);
		// Rounds to the nearest integer, so the scale is 1.5 only when dist * 0.35 rounds to zero.
		int val = Convert.ToInt32 ((cellWidth - (dist * downScale))/cellWidth*cellWidth);
        if (val == cellWidth)
        {
            transform.localScale = new Vector2(1.5f, 1.5f);
        }
        else
        {
            transform.localScale = new Vector2(1.25f, 1.25f);
        }
        myWidget.width = val;
	}
	
}
