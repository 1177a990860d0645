/*
 * Handles collisions for a beam tip. Each frame it drags transObj onto this object's position. On
 * trigger contact, it uses the other collider's name or tag and this object's own tag to choose
 * which kamejoko singletons receive a collision call. Hero beams that reach the hero target set
 * GameSave.isMove. Enemy beams that reach their target or the circle report to SkillKamejokoEnemy,
 * and enemy beams that meet an active hero Skill compare its level with lvSkill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovePosition : MonoBehaviour
{
    public Transform transObj;
    Transform transformThis;
    public MagicBeamScript beamScripts;
    public int lvSkill;
    private void OnEnable()
    {
        transformThis = transform;
    }

    private void Update()
    {
        // transObj must be assigned; transformThis is set in OnEnable, which runs before the first
        // Update.
        transObj.position = transformThis.position;
    }


    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.name == "_target_kamejoko" && tag == "skillHero")
        {
            
            GameSave.isMove = true;
            if (SkillKamejoko.ins != null)
            {
                SkillKamejoko.ins.collision();
            }

        }
        if (coll.name.Equals("_target_kamejoko_Enemy") && tag.Equals("skillEnemy"))
        {
        // Reports only after delayColl's 0.5 second wait.
        StartCoroutine(delayColl());
        }
        if (coll.name.Equals("circle_kamejoko") && tag.Equals("skillEnemy"))
        {
            if (SkillKamejoko.ins != null)
            {
                SkillKamejoko.ins.collision();
            }
            // Requires SkillKamejokoEnemy.ins to be set; clearing isClick halts the
            // MagicBeamScript movement.
            SkillKamejokoEnemy.ins.collision();
            if (beamScripts != null)
                beamScripts.isClick = false;
        }
        if (coll.tag.Equals("skill_hero") && tag.Equals("skillEnemy"))
        {

            Skill s = coll.GetComponent<Skill>();
            if (s.isActive)
            {

                // Level comparison: a lower hero skill just plays its effect, equal levels end
                // both sides with the enemy reporting 0.5 s later, and a higher hero skill ends
                // only the enemy beam. For example, with lvSkill 2, a hero skill of level 1 only
                // calls its own controlEffect.
                if (s.levelSkill < lvSkill)
                {
                    s.controlEffect();
                }
                else if (s.levelSkill == lvSkill)
                {
                    s.controlEffect();
                    StartCoroutine(delayColl());
                }
                else if (s.levelSkill > lvSkill)
                {
                    SkillKamejokoEnemy.ins.collision();
                    if (beamScripts != null)
                        beamScripts.isClick = false;
                   
                }
            }
        }
    }

    IEnumerator delayColl()
    {
        yield return new WaitForSeconds(0.5f);
        GameSave.isMove = true;
        SkillKamejokoEnemy.ins.collision();
    }
}
