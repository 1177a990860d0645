/*
 * On enable, a non-canvas object gets sorting order 1 when returnPlay() is 1 and 4 otherwise.
 * setSorting sets the canvas order directly.
 */
using UnityEngine;

public class SetSorting : MonoBehaviour {
	
	public UnityEngine.Rendering.SortingGroup sg;
    public Canvas canvas;
    public bool isCanvas;

    private void OnEnable()
    {
        if (!isCanvas)
        {
            if (GameSave.returnPlay() == 1)
            {
                sg.sortingOrder = 1;
            }
            else
            {
                sg.sortingOrder = 4;
            }
        }
    }
    public void setSorting(int id)
    {
        canvas.sortingOrder = id;
    }
}
