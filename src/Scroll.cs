/*
 * A vertical list cell that shrinks as it moves away from the clip center of its panel, two levels
 * up the hierarchy. It also shows or hides its lock by comparing its id with a parent id.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{

    Transform myTrans;
    UIPanel myPanel;
    UIWidget myWidget;

    float cellWidth;

    float downScale;
    float pos, dist;
    public GameObject objLock;


    public int id;
    public TransformController TC;
    bool isPlay;

    [SerializeField]
    public int val;
    int idParent;

    void Start()
    {

        myTrans = transform;
        myPanel = myTrans.parent.parent.GetComponent<UIPanel>();

        myWidget = GetComponent<UIWidget>();

        // val sets the full cell height and must be above zero.
        cellWidth = val;
        downScale = 0.35f;
    }

    void FixedUpdate()
    {
        pos = myTrans.localPosition.y - myPanel.clipOffset.y;
        dist = Mathf.Clamp(Mathf.Abs(pos), 0, cellWidth);
        // The /cellWidth*cellWidth cancels out. With val 100 and an offset of 40, the height is
        // 100 - 40*0.35 = 86, and the clamp keeps it at 65 or more.
        myWidget.height = System.Convert.ToInt32((cellWidth - (dist * downScale)) / cellWidth * cellWidth);
        if (myWidget.height == cellWidth - 2)
        {
            if (!isPlay)
            {
                isPlay = true;
            }
        }
        else
        {
            isPlay = false;
        }
    }

    public void unlockSuccess()
    {
        objLock.SetActive(false);
    }

    public void init(int _id)
    {
        idParent = _id;
        // The lock shows only when this cell's id is above the given id, and cells exactly two ids
        // away are hidden.
        objLock.SetActive(!(id <= _id));
        if (id == idParent - 2 || id == idParent + 2)
        {
            gameObject.SetActive(false);
        }
    }
}
