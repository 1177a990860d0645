/*
 * Schedules bonus spawns. runCall starts two self-repeating coroutines, and both stop repeating
 * once GameSave.endGame is set. One runs every timeCallBonusItem seconds and activates each pooled
 * bonus in turn; the other runs every timeCallBonusGold seconds and activates the gold bonus. The
 * static ins and the public val1 let Bonus objects read and store the last drawn bonus id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusController : MonoBehaviour {

	public List<float> listYRandom;
	Transform transformThis;
	[SerializeField] float timeCallBonusItem;
	[SerializeField] float timeCallBonusGold;
	public static BonusController ins;
	public List<GameObject> listBonus;
	public GameObject objBonusGold;
	private int _indexBonus1;
	private int _indexBonus2;
	public int val1;
	public int val2;
	private void Awake()
	{
		ins = this;
	}

	private IEnumerator randomItem()
	{
		yield return new WaitForSeconds(timeCallBonusItem);
		if(!GameSave.endGame)
		{
			for(int a = 0 ; a < listBonus.Count ; a++)
			{
				// Staggers the wave so that bonus a appears a+1.5 seconds after it starts, e.g.
				// 1.5, 2.5 and 3.5 seconds for three bonuses.
				StartCoroutine(delayActiveItem(a+1.5f, a));
			}
			StartCoroutine(randomItem());
		}
	}

	private IEnumerator randomItemGold()
	{
		yield return new WaitForSeconds(timeCallBonusGold);
		if(!GameSave.endGame)
		{
			objBonusGold.SetActive(true);
			StartCoroutine(randomItemGold());
		}
	}

	private IEnumerator delayActiveItem(float time, int indexGO)
	{
		yield return new WaitForSeconds(time);
		listBonus[indexGO].SetActive(true);
		// The int overload of Random.Range excludes its upper bound, so only the first three
		// entries of listYRandom are used as lanes.
		int indexPos = Random.Range(0,3);
		listBonus[indexGO].transform.localPosition = new Vector2(listBonus[indexGO].transform.localPosition.x,listYRandom[indexPos]);
	}

	public void runCall()
	{
		if(!GameSave.endGame)
		{
			StartCoroutine(randomItem());
			StartCoroutine(randomItemGold());
		}
	}

	public void destroy()
	{
		gameObject.SetActive(false);
	}
}
