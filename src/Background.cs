/*
 * Scrolls a background panel left until the game ends, and jumps it forward whenever it touches
 * the looper.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	[SerializeField] public float speed;
	public SpriteRenderer _ren;
	public int id;
	[SerializeField]
	public int numBGPanels = 10;
	private void OnEnable() {
		speed = 3;
	}

	void FixedUpdate ()
	{
		if (GameSave.endGame) {
			speed = 0;
		}
			
		if (!GameSave.isPauMap)
			transform.Translate (Vector3.left * speed * Time.deltaTime);
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.name == "BGLooper") {
			// The 0.01 overlap hides seams between panels; for example, width 20.48 with 10 panels
			// jumps 20.47 × 10 = 204.7 units right.
			float width = GetComponent<BoxCollider2D> ().size.x - 0.01f;
			Vector3 pos = transform.localPosition;
			pos.x += width * numBGPanels;
			transform.localPosition = pos;
		}
	}
}
