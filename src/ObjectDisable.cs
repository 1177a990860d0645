/*
 * On enable, either shrinks obj to zero scale and hides both optional objects, or hides obj itself
 * and only objDisable2, leaving objDisable untouched in that branch.
 */
using UnityEngine;

public class ObjectDisable : MonoBehaviour
{
	public GameObject obj;

	public GameObject objDisable;

	public GameObject objDisable2;

	public bool isScale;

	private void OnEnable()
	{
		if (isScale)
		{
			obj.transform.localScale = Vector2.zero;
			if (objDisable != null)
			{
				objDisable.SetActive(value: false);
			}
			if (objDisable2 != null)
			{
				objDisable2.SetActive(value: false);
			}
		}
		else
		{
			obj.SetActive(value: false);
			if (objDisable2 != null)
			{
				objDisable2.SetActive(value: false);
			}
		}
	}
}
