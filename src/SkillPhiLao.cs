/*
 * Enables each listed SkillEnemy in turn, entry i after i + 0.5 s: 0.5 s, 1.5 s, 2.5 s and so on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillPhiLao : MonoBehaviour {
    public List<SkillEnemy> listSkill;

	void OnEnable () {
        for(int i = 0; i < listSkill.Count; i++)
        {
            StartCoroutine(active(i, i + 0.5f));
        }
	}

    IEnumerator active(int index, float times)
    {
        yield return new WaitForSeconds(times);
        listSkill[index].gameObject.SetActive(true);
    }
}
