using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-fight gold counter: its Text counts up (or down) from the shown number to score.
/// </summary>
public class runScore : MonoBehaviour
{
	public int score;

	public float timeRun = 0.5f;

	private Text txtScore;

	private float current;

	private float speed;

	public void runShow()
	{
		if (txtScore == null)
		{
			txtScore = GetComponent<Text>();
		}
		int.TryParse(txtScore.text, out int shown);
		current = shown;
		speed = Mathf.Abs(score - current) / timeRun;
	}

	void Update()
	{
		if (txtScore == null || current == score)
		{
			return;
		}
		current = Mathf.MoveTowards(current, score, speed * Time.deltaTime);
		txtScore.text = Mathf.RoundToInt(current).ToString();
	}
}
