/*
 * Mirrors mouse presses on this object's collider into GameSave.isClickTransform and check: true
 * on press, false on release; Update only logs clicks over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MaskClick : MonoBehaviour
{
	public bool check;

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject())
		{
			Debug.Log("UI hit!");
		}
	}

	private void OnMouseDown()
	{
		GameSave.isClickTransform = true;
		check = true;
	}

	private void OnMouseUp()
	{
		GameSave.isClickTransform = false;
		check = false;
	}
}
