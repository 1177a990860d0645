/*
 * Fires five SkillEnemy shots from listGO with waits of 0.15, 0.25, 0.35 and 0.45 s between them.
 * Each shot gets the level-1 damage after it is enabled. The object disables itself 1.25 s after
 * the last shot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillZamasu : MonoBehaviour {
    public List<SkillEnemy> listGO;

    public int damage; 

    void OnEnable()
    {
        damage = GameSave.dame1Enemy;
        StartCoroutine(run(0f));
    }

    IEnumerator run(float time)
    {
        yield return new WaitForSeconds(time);
        fire(0);
        yield return new WaitForSeconds(0.15f);
        fire(1);
        yield return new WaitForSeconds(0.25f);
        fire(2);
        yield return new WaitForSeconds(0.35f);
        fire(3);
        yield return new WaitForSeconds(0.45f);
        fire(4);
        yield return new WaitForSeconds(1.25f);
        this.gameObject.SetActive(false);
    }

    void fire(int indexGo)
    {
         
        listGO[indexGo].gameObject.SetActive(true);
        // Set after enabling, so it replaces the damage SkillEnemy.OnEnable chose.
        listGO[indexGo].damage = damage;
        
    }
}
