/*
 * A horizontal character card, 405 wide at the center of its panel, that narrows with distance
 * from the center. It shows its selected marker only at full width, and at start it fills the name
 * label from the save.
 */
using UnityEngine;

public class ScrollCharacter : MonoBehaviour {

	Transform myTrans;
	UIPanel myPanel;
	UIWidget myWidget;
	
	float cellWidth;
	float downScale;
	float pos, dist;
    public GameObject selected;
    public UILabel labelName;

    void Start () {
		
		myTrans = transform;
		myPanel = myTrans.parent.parent.GetComponent<UIPanel> ();
		
		myWidget = GetComponent<UIWidget> ();
		
		cellWidth=405;
		downScale = 0.35f;

        if(labelName != null)
        {
            labelName.text = GameSave.getNameCharacter();
        }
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
		// An offset of 100 gives 405 - 35 = 370. The value rounds back to 405 only when the offset
		// is under about 1.43, which is the only case that selects the card.
		myWidget.width = System.Convert.ToInt32 ((cellWidth - (dist * downScale))/cellWidth*cellWidth);
        if (myWidget.width == cellWidth)
        {
            onSelected();
        }
        else
        {
            offSelected();
        }
	}
	
}
