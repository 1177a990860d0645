/*
 * Appends each clicked image's name plus "|" to a string, then saves it as a Level named "Lv_"
 * plus the typed text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelEditor : MonoBehaviour
{
	private string data;

	public InputField field;

	public void click(Image img)
	{
		data = data + img.name + "|";
		Debug.Log("data: " + data);
	}

	public void saveData()
	{
		Level level = new Level();
		level.setVal("Lv_" + field.text, data);
		level.saveData();
	}
}
