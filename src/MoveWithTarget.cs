/*
 * Each frame puts this object at objTarget's x and y plus the offset target; z becomes 0 through
 * Vector2 conversion.
 */
using UnityEngine;

public class MoveWithTarget : MonoBehaviour
{
	public GameObject objTarget;

	public Vector2 target;

	private void Update()
	{
		base.transform.position = new Vector2(objTarget.transform.position.x + target.x, objTarget.transform.position.y + target.y);
	}
}
