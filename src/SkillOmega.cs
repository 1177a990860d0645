/*
 * Fires seven SkillEnemy shots in the fixed order 0, 6, 5, 4, 3, 2, 1, one every 0.5 *
 * config_timeControl_enemy seconds. Each shot is enabled, given the level-3 damage and told to
 * play run. One scaled second after the last shot parent plays close, and one more scaled second
 * later parent is disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillOmega : MonoBehaviour {
    public List<SkillEnemy> listSkill;

    public List<Animator> listAnimator;

    public int dame;

    public GameObject parent;


	void OnEnable () {
        dame = GameSave.dame3Enemy;
        StartCoroutine(run(0f));
    }

    IEnumerator run( float time)
    {
        yield return new WaitForSeconds(time);
        setValues(0);
        listAnimator[0].Play("run");
        // The config factor scales every wait; e.g. factor 2 gives 1 s gaps, and the whole run
        // takes 5 scaled seconds, 10 s in that case.
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(6);
        listAnimator[6].Play("run");
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(5);
        listAnimator[5].Play("run");
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(4);
        listAnimator[4].Play("run");
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(3);
        listAnimator[3].Play("run");
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(2);
        listAnimator[2].Play("run");
        yield return new WaitForSeconds(0.5f * GameSave.config_timeControl_enemy);
        setValues(1);
        listAnimator[1].Play("run");
        yield return new WaitForSeconds(1.0f * GameSave.config_timeControl_enemy);
        parent.GetComponent<Animator>().Play("close");
        yield return new WaitForSeconds(1.0f * GameSave.config_timeControl_enemy);
        parent.SetActive(false);
    }

    void setValues(int index)
    {
        listSkill[index].gameObject.SetActive(true);
        // SetActive first runs SkillEnemy.OnEnable, which sets damage from its level; this line
        // then overwrites it.
        listSkill[index].damage = dame;
    }
}
