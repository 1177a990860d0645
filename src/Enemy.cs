/*
 * Drives one computer-controlled opponent: it loads stats for its name and level, wanders between
 * waypoints, fires one of three skills in a repeating cycle, runs shield timers, and takes damage
 * from hero skills until it dies and advances the round or the saved level. Control runs through
 * timed coroutines: delayStart loads stats and scales timings, attackFirstGame starts movement and
 * the first controlAction, and each action_skill coroutine calls controlAction and randomPosition
 * again when its cooldown ends. The flags isMove, isAttack and isProtect couple movement,
 * attacking and damage, and GameSave.pauseGame stops most chains. All damage goes through hit,
 * which also handles death.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
public class Enemy : PlayerNPC
{
    /// <summary>
    /// Cumulative thresholds on controlAction's roll of 0.1 to 0.9: a roll up to percent_Skill2
    /// picks attack1, up to percent_Skill3 picks attack2, anything higher picks attack3; if
    /// percent_Skill2 is not below percent_Skill3, attack2 is never picked.
    /// </summary>
    [Header("========================= Enemy")]
    [SerializeField]
    private float percent_Skill2;
    [Header("========================= Enemy")]
    [SerializeField]
    private float percent_Skill3;
    /// <summary>
    /// Seconds between waypoint picks in randomPosition, scaled once in configGame.
    /// </summary>
    [SerializeField]
    private float timeMove;
    /// <summary>
    /// World units per second used by MoveTowards in Update.
    /// </summary>
    [SerializeField]
    private float speedMove;
    [SerializeField]

    private GameObject objReadyAttack;

    /// <summary>
    /// Start appends every child of the object tagged pointMove, so any entries set in the
    /// Inspector stay ahead of them.
    /// </summary>
    public List<GameObject> listPoint;
    /// <summary>
    /// Normal skills activate every entry of their list; the non-normal branches use only the first
    /// entry.
    /// </summary>
    public List<GameObject> listObjSkill1;
    public List<GameObject> listObjSkill2;
    public List<GameObject> listObjSkill3;

    /// <summary>
    /// Warning objects shown 0.5 seconds after an attack starts; unassigned ones are skipped.
    /// </summary>
    public GameObject objReadySkill1;
    public GameObject objReadySkill2;
    public GameObject objReadySkill3;


    private Transform thisTransform;
    private Transform targetPoint;

    /// <summary>
    /// Cleared by attack2 and attack3 when their isNotMoveWhenAttack flag is set, and set again by
    /// randomPosition and at the end of every skill cooldown.
    /// </summary>
    public bool isMove;

    public GameObject _target_Kamejoko;
    public float timeAppearArmor;
    private Transform _transMove;

    /// <summary>
    /// Found by name in Start; aimed at the hero's row before projectiles fly and parked again by
    /// reset_target_skill_3.
    /// </summary>
    public GameObject targetSkill3;

    /// <summary>
    /// True takes the generic list-activation path; false takes branches chosen by namePlayer or
    /// gameObject.name.
    /// </summary>
    public bool isSkill1Normal;
    public bool isSkill2Normal;
    public bool isSkill3Normal;

    /// <summary>
    /// Found by name in Start and moved onto or near the hero by the non-normal skill 2 and skill 3
    /// branches.
    /// </summary>
    public GameObject target_kamejoko_Enemy;

    [Header("==================================")]
    public bool isBoss;
    public GameObject isArmor20;

    /// <summary>
    /// True from the moment a skill fires until its cooldown ends; while it is set randomPosition
    /// does nothing and stops rescheduling, so wandering resumes only when the skill restarts it.
    /// </summary>
    public bool isAttack;
    /// <summary>
    /// Cooldown seconds between a skill firing and the next controlAction, scaled once in
    /// configGame.
    /// </summary>
    public float timeCallAction1;
    public float timeCallAction2;
    public float timeCallAction3;
    private float timesCall1;
    private float timesCall2;
    private float timesCall3;
    public bool isNotMoveWhenAttack1;
    public bool isNotMoveWhenAttack2;
    public bool isNotMoveWhenAttack3;
    /// <summary>
    /// True fires all of a skill's objects at once; false staggers them one after another.
    /// </summary>
    public bool isAllObjChild_1;
    public bool isAllObjChild_2;
    public bool isAllObjChild_3;

    [Header("====================")]
    public List<GameObject> listReadyAttack;


    /// <summary>
    /// Latches so the boss armor cycle is started only once, however many hits land below the
    /// threshold.
    /// </summary>
    private bool is20HP;

    public int index;

    /// <summary>
    /// World-space HP bar shown only in gameMode; hit sets the slider's x scale to the remaining hp
    /// fraction.
    /// </summary>
    public GameObject bg_HP;
    public GameObject sliderHP;
    private float HPPercent;
    // Use this for initialization
    void Start()
    {
        is20HP = false;
        thisTransform = transform;
        // FindGameObjectWithTag returns null when nothing has the tag, so the scene needs an
        // object tagged pointMove or this line throws.
        _transMove = GameObject.FindGameObjectWithTag("pointMove").transform;
        target_kamejoko_Enemy = GameObject.Find("_target_kamejoko_Enemy");
        foreach (Transform child in _transMove)
        {
            listPoint.Add(child.gameObject);
        }
        targetSkill3 = GameObject.Find("_target_skill3");
        // Start schedules three delays: GUI registration at 0.5 seconds, stats and timing at 0.75
        // seconds in delayStart, and clearing pauseGame at 2 seconds.
        StartCoroutine(registerKamejoko(0.5f));
        // The shield cycle starts only when objProtect is assigned; showProtect itself refuses to
        // shield bosses.
        if (objProtect != null)
        {
            StartCoroutine(showProtect());
        }

        StartCoroutine(delayStart());
        StartCoroutine(delayStartGame());

        if(GameSave.gameMode){
            bg_HP.SetActive(true);
        }else{
            bg_HP.SetActive(false);
        }
        // Resets the bar to full for the new opponent.
        sliderHP.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
    }

    /// <summary>
    /// Until this runs, hp, mana and skill damage keep their serialized values, and the skill
    /// timings are still unscaled.
    /// </summary>
    private IEnumerator delayStart()
    {
        yield return new WaitForSeconds(0.75f);
        GUIINGAME.ins.enemyStart();
        readData();
        configGame();
    }
    private bool isAlive()
    {
        if (hp > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Example: with hp_Start 1000 the threshold is 200, so hp 200 or lower counts as the
    /// low-health phase.
    /// </summary>
    private bool checkIs20HP()
    {
        if (hp <= hp_Start / 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shields for 5 seconds after a 20-second wait; returnProtect restarts this coroutine, giving
    /// a 25-second cycle, and once the check fails, for example while paused, no restart happens
    /// and the cycle ends.
    /// </summary>
    private IEnumerator showProtect()
    {
        yield return new WaitForSeconds(20.0f);
        if (!GameSave.pauseGame && isAlive() && !checkIs20HP() && !isBoss)
        {
            isProtect = true;
            objProtect.SetActive(true);
            StartCoroutine(returnProtect(5.0f));
        }
    }

    /// <summary>
    /// Boss armor stays on 10 seconds, then returnProtectArmor waits 15 seconds before calling this
    /// again; the loop ends the first time the check fails.
    /// </summary>
    private IEnumerator showProtect20(float time)
    {
        yield return new WaitForSeconds(time);
        if (!GameSave.pauseGame && isAlive() && isBoss)
        {
            isProtect = true;
            isArmor20.SetActive(true);
            StartCoroutine(returnProtectArmor(10.0f));
        }
    }

    private IEnumerator returnProtectArmor(float time)
    {
        yield return new WaitForSeconds(time);
        isProtect = false;
        isArmor20.SetActive(false);
        StartCoroutine(showProtect20(15.0f));
    }

    public void attackFirstGame()
    {
        // The same random delay of 0.5 to 2 seconds drives the first waypoint pick and the first
        // skill choice; afterwards the skill coroutines keep both going.
        float times = Random.Range(0.5f, 2.0f);
        StartCoroutine(randomPosition(times));
        Invoke("controlAction", times);

    }

    private IEnumerator delayStartGame()
    {
        yield return new WaitForSeconds(2.0f);
        GameSave.pauseGame = false;
    }

    /// <summary>
    /// Plays the clip after the delay only when sound is on; the caller's AudioSource is reused, so
    /// a new clip cuts off the previous one.
    /// </summary>
    private IEnumerator runAudio(AudioSource _sourcePlay, AudioClip _clip, float times)
    {
        yield return new WaitForSeconds(times);
        if (GameSave.isSoundON)
        {
            _sourcePlay.clip = _clip;
            _sourcePlay.Play();
        }
    }
    private IEnumerator registerKamejoko(float time)
    {
        yield return new WaitForSeconds(time);
        GUIINGAME.ins.enemy = this.gameObject;
    }

    private void readData()
    {
        // Stats come from an EnemyAttribute keyed by namePlayer and level joined with an
        // underscore.
        EnemyAttribute _info = new EnemyAttribute();
        _info.name = namePlayer + "_" + level;
        _info.init();
        hp = _info.hp;
        hp_Start = hp;
        // Mana starts at half of hp, for example 500 for hp 1000.
        mana = hp / 2;
        mana_Start = mana;
        // Damage is scaled by the difficulty factor and rounded: 100 times 1.5 gives 150.
        LIST_INFO_SKILL[0].damage = Mathf.RoundToInt(_info.damage_skill_1 * GameSave.config_damage_enemy);
        LIST_INFO_SKILL[1].damage = Mathf.RoundToInt(_info.damage_skill_2 * GameSave.config_damage_enemy);
        LIST_INFO_SKILL[2].damage = Mathf.RoundToInt(_info.damage_skill_3 * GameSave.config_damage_enemy);
        // Copies the scaled damage values into GameSave so other code can read them.
        GameSave.dame1Enemy = LIST_INFO_SKILL[0].damage;
        GameSave.dame2Enemy = LIST_INFO_SKILL[1].damage;
        GameSave.dame3Enemy = LIST_INFO_SKILL[2].damage;
        GUIINGAME.ins.getInfoEnemy(namePlayer);
    }

    // Update is called once per frame
    void Update()
    {
        // targetPoint is only assigned by randomPosition, so isMove must not be set before the first
        // randomPosition has run.
        if (isMove && isAlive())
        {
            thisTransform.position = Vector3.MoveTowards(thisTransform.position, targetPoint.position, speedMove * Time.deltaTime);
        }

        if (Input.GetKeyDown(KeyCode.H))
        {
            hit(20000000);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            attack1();
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            attack2();
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            attack3();
        }
    }

    private void configGame()
    {
        // Each delay is multiplied once by the time factor, for example 2 seconds times 0.8 gives
        // 1.6; a second call would scale them again.
        timeDelaySkill1 = timeDelaySkill1 * GameSave.config_timeControl_enemy;
        timeDelaySkill2 = timeDelaySkill2 * GameSave.config_timeControl_enemy;
        timeDelaySkill3 = timeDelaySkill3 * GameSave.config_timeControl_enemy;

        timeCallAction1 = timeCallAction1 * GameSave.config_timeControl_enemy;
        timeCallAction2 = timeCallAction2 * GameSave.config_timeControl_enemy;
        timeCallAction3 = timeCallAction3 * GameSave.config_timeControl_enemy;
        timeMove = timeMove * GameSave.config_timeControl_enemy;
        // Animations run 10 percent faster than their serialized speed.
        animator.speed = animator.speed * 1.1f;
    }

    private void attack1()
    {
        // KANEMBAR skips the animation here because delaySkill1_JanemBar plays attack_1 after it
        // reappears.
        if (!namePlayer.Equals("KANEMBAR"))
        {
            animator.Play("attack_1");
        }
        // The warning shows after 0.5 seconds while the skill itself fires after timeDelaySkill1.
        StartCoroutine(delayReadySkill1());
        StartCoroutine(action_skill_1(timeDelaySkill1));
    }

    private void attack2()
    {
        animator.Play("attack_2");
        StartCoroutine(delayReadySkill2());

        StartCoroutine(action_skill_2(timeDelaySkill2));
        if (isNotMoveWhenAttack2)
        {
            isMove = false;
        }
    }

    private void attack3()
    {
        animator.Play("attack_3");
        StartCoroutine(delayReadySkill3());
        StartCoroutine(action_skill_3(timeDelaySkill3));
        if (isNotMoveWhenAttack3)
        {
            isMove = false;
        }
    }

    private IEnumerator delayReadySkill1()
    {
        yield return new WaitForSeconds(0.5f);
        if (objReadySkill1 != null)
        {
            objReadySkill1.SetActive(true);
        }
    }

    private IEnumerator delayReadySkill2()
    {
        yield return new WaitForSeconds(0.5f);
        if (objReadySkill2 != null)
        {
            objReadySkill2.SetActive(true);
        }
    }

    private IEnumerator delayReadySkill3()
    {
        yield return new WaitForSeconds(0.5f);
        if (objReadySkill3 != null)
        {
            objReadySkill3.SetActive(true);
        }
    }

    /// <summary>
    /// Chooses the next attack and is the point where the attack loop continues; when paused or
    /// dead it does nothing, so no further skills are scheduled.
    /// </summary>
    private void controlAction()
    {
        if (!GameSave.pauseGame && isAlive())
        {
            showReady();
            // The integer overload of Random.Range excludes its upper bound, so the roll is one of
            // 0.1 to 0.9; with thresholds 0.35 and 0.75, rolls 0.1 to 0.3 give attack1, 0.4 to 0.7
            // attack2, 0.8 and 0.9 attack3.
            float _random = Random.Range(1, 10) * 0.1f;
            if (_random <= percent_Skill2)
            {
                Invoke("attack1", 0.0f);

            }
            else if (_random <= percent_Skill3)
            {
                Invoke("attack2", 0.0f);

            }
            else
            {
                Invoke("attack3", 0.0f);
            }
        }
    }

    private IEnumerator returnProtect(float times)
    {
        yield return new WaitForSeconds(times);
        isProtect = false;
        objProtect.SetActive(false);
        StartCoroutine(showProtect());
    }

    /// <summary>
    /// Only visual: the enemy mana bar drops to the given fraction and refills one second later.
    /// </summary>
    private void updateManaSkill(float _percent)
    {
        GUIINGAME.ins.update_mana_enemy(_percent);
        StartCoroutine(resetMana(1.0f));
    }

    private IEnumerator resetMana(float times)
    {
        yield return new WaitForSeconds(times);
        GUIINGAME.ins.update_mana_enemy(1.0f);
    }
    /// <summary>
    /// Fires skill 1 after the wind-up, then after timeCallAction1 resumes movement and calls
    /// controlAction and randomPosition; if the game is paused when it fires, none of that follows
    /// and the cycle ends.
    /// </summary>
    private IEnumerator action_skill_1(float times)
    {
        yield return new WaitForSeconds(times);
        isAttack = true;
        updateManaSkill(0.7f);
        if (!GameSave.pauseGame)
        {
            if (isSkill1Normal)
            {

                if (isAllObjChild_1 == false)
                {
                    for (int i = 0; i < listObjSkill1.Count; i++)
                    {
                        // Staggered start: four objects fire at 0, 0.25, 0.5 and 0.75 seconds.
                        StartCoroutine(delayActive_Skill1(i, i * 0.25f));
                    }
                }
                else
                {
                    for (int i = 0; i < listObjSkill1.Count; i++)
                    {
                        StartCoroutine(delayActive_Skill1(i, 0.0f));
                    }
                }
            }
            else
            {
                if (namePlayer.Equals("KANEMBAR"))
                {
                    // KANEMBAR vanishes by scaling to zero and reappears half a second later at a
                    // random waypoint.
                    thisTransform.localScale = Vector2.zero;
                    StartCoroutine(delaySkill1_JanemBar(0.5f, Random.Range(0, listPoint.Count)));
                }
                else
                {
                    listObjSkill1[0].SetActive(true);
                }

            }
            timesCall1 = timeCallAction1;
            yield return new WaitForSeconds(timesCall1);
            isAttack = false;
            isMove = true;
            // Parks the aiming target so projectiles from this attack stop chasing the hero's row.
            reset_target_skill_3();
            controlAction();
            StartCoroutine(randomPosition(0.0f));
        }
    }


    /// <summary>
    /// Each projectile starts at pointSkill and is steered toward targetSkill3, which is first
    /// moved to the hero's row only when the skill asks for it.
    /// </summary>
    private IEnumerator delayActive_Skill1(int id, float times)
    {
        yield return new WaitForSeconds(times);
        listObjSkill1[id].SetActive(true);
        listObjSkill1[id].transform.position = pointSkill.transform.position;
        SkillEnemy _skill = listObjSkill1[id].GetComponent<SkillEnemy>();
        if (_skill.isMovetarGet)
        {
            // The x of -7 is fixed; only the hero's y is followed.
            targetSkill3.transform.position = new Vector2(-7.0f, GameController.instance.hero.transform.position.y);
        }
        _skill.objTarget = targetSkill3.transform;
    }
    private IEnumerator delaySkill1_JanemBar(float times, int index)
    {
        yield return new WaitForSeconds(times);
        // Reappears at scale 0.35 on the chosen waypoint, then waits the same wind-up as the
        // normal skill before firing.
        thisTransform.localScale = new Vector2(0.35f, 0.35f);
        thisTransform.position = listPoint[index].transform.position;
        animator.Play("attack_1");
        yield return new WaitForSeconds(timeDelaySkill1);

        for (int i = 0; i < listObjSkill1.Count; i++)
        {
            StartCoroutine(delayActive_Skill1(i, i * 0.25f));
        }
    }
    /// <summary>
    /// Same flow as action_skill_1, but it never resets targetSkill3.
    /// </summary>
    private IEnumerator action_skill_2(float times)
    {
        yield return new WaitForSeconds(times);
        isAttack = true;
        updateManaSkill(0.5f);
        if (!GameSave.pauseGame)
        {
            if (isSkill2Normal)
            {
                if (isAllObjChild_2 == false)
                {
                    for (int i = 0; i < listObjSkill2.Count; i++)
                    {
                        // Skill 2 objects stagger at 0.45-second steps.
                        StartCoroutine(delayActive_Skill2(i, i * 0.45f));
                    }
                }
                else
                {
                    for (int i = 0; i < listObjSkill2.Count; i++)
                    {
                        StartCoroutine(delayActive_Skill2(i, 0.0f));
                    }
                }
                timesCall2 = timeCallAction2;
            }
            else
            {
                if (gameObject.name.Equals("omega"))
                {
                    listObjSkill2[0].SetActive(true);
                }
                else
                {
                    float _distance = Vector2.Distance(transform.position, GameController.instance.hero.transform.position);
                    // A hero more than 2 units away is targeted directly; a closer hero is
                    // targeted at x -3 on the hero's row.
                    if (_distance > 2.0f)
                    {
                        target_kamejoko_Enemy.transform.position = GameController.instance.hero.transform.position;
                    }
                    else
                    {
                        Vector2 _enemyPos = new Vector2(GameController.instance.hero.transform.position.x, GameController.instance.hero.transform.position.y);
                        target_kamejoko_Enemy.transform.position = new Vector2(-3, _enemyPos.y);
                    }
                    listObjSkill2[0].SetActive(true);
                }
                timesCall2 = timeCallAction2;
            }
            yield return new WaitForSeconds(timesCall2);
            isAttack = false;
            isMove = true;
            controlAction();
            StartCoroutine(randomPosition(0.0f));
        }
    }

    private IEnumerator delayActive_Skill2(int id, float times)
    {
        yield return new WaitForSeconds(times);
        listObjSkill2[id].SetActive(true);
        listObjSkill2[id].transform.position = pointSkill.transform.position;
    }

    /// <summary>
    /// Unlike skills 1 and 2, the pause check comes before isAttack and the mana bar are set.
    /// </summary>
    private IEnumerator action_skill_3(float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame)
        {
            isAttack = true;
            updateManaSkill(0.3f);

            if (isSkill3Normal)
            {
                if (isAllObjChild_3 == false)
                {
                    for (int i = 0; i < listObjSkill3.Count; i++)
                    {
                        StartCoroutine(delayActive_Skill3(i, i * 0.25f));
                    }
                }
                else
                {
                    for (int i = 0; i < listObjSkill3.Count; i++)
                    {
                        StartCoroutine(delayActive_Skill3(i, 0.0f));
                    }
                }
                timesCall3 = timeCallAction3;
            }
            else
            {
                if (gameObject.name.Equals("omega"))
                {
                    listObjSkill3[0].SetActive(true);
                }
                // For broly the kamejoko target is moved onto the hero; every non-normal branch
                // then activates the first skill 3 object.
                if (gameObject.name.Equals("broly"))
                {
                    target_kamejoko_Enemy.transform.position = GameController.instance.hero.transform.position;
                }
                listObjSkill3[0].SetActive(true);
                timesCall3 = timeCallAction3;
            }
            yield return new WaitForSeconds(timesCall3);
            isAttack = false;
            reset_target_skill_3();
            isMove = true;
            controlAction();
            StartCoroutine(randomPosition(0.0f));
        }
    }

    private IEnumerator delayActive_Skill3(int id, float times)
    {
        yield return new WaitForSeconds(times);
        listObjSkill3[id].SetActive(true);
        listObjSkill3[id].transform.position = pointSkill.transform.position;
        SkillEnemy _skill = listObjSkill3[id].GetComponent<SkillEnemy>();
        // Unlike skill 1, the target is always moved to the hero's row and the projectile's damage
        // is overwritten with the scaled skill 3 damage.
        targetSkill3.transform.position = new Vector2(-7.0f, GameController.instance.hero.transform.position.y);
        _skill.damage = LIST_INFO_SKILL[2].damage;
        _skill.objTarget = targetSkill3.transform;

    }

    private void reset_target_skill_3()
    {
        // Uses localPosition, so the parked spot is 10 units above targetSkill3's parent.
        targetSkill3.transform.localPosition = new Vector2(0.0f, 10.0f);
    }

    /// <summary>
    /// Picks a random waypoint for Update to move toward and reschedules itself every timeMove
    /// seconds; it stops while isAttack is set or the game is paused.
    /// </summary>
    private IEnumerator randomPosition(float times)
    {
        yield return new WaitForSeconds(times);

        if (!GameSave.pauseGame && !isAttack)
        {
            isMove = true;
            int idPoint = Random.Range(0, listPoint.Count);
            targetPoint = listPoint[idPoint].transform;
            if (hp >= 0)
            {
                StartCoroutine(randomPosition(timeMove));
            }
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Hits are ignored once hp reaches 0; each tag below is checked separately, so one
        // collider can match more than one branch.
        if (isAlive())
        {
            if (coll.tag == "skill_hero")
            {
                Skill _skill = coll.GetComponent<Skill>();
                if (!isProtect)
                {
                    hit(_skill.damage);
                }
                // The hero skill's effect runs even when the shield blocks its damage.
                _skill.controlEffect();
            }


            if (coll.name == "circle_kamejoko" && !isProtect)
            {
                // Damage lands 0.15 seconds later through the SkillKamejoko singleton, without
                // checking isProtect again.
                StartCoroutine(delayTriggerKamejoko());
            }

            if (coll.tag.Equals("skill_many") && (!isProtect) && isAlive())
            {
                ManySkill _skill = coll.GetComponent<ManySkill>();
                hit(_skill.damage);
            }
            if(coll.tag.Equals("multilskill") && !isProtect && isAlive())
            {
                hit(GameSave.dameManySkill);
            }
        }
    }

    private IEnumerator delayTriggerKamejoko()
    {
        yield return new WaitForSeconds(0.15f);
        if (SkillKamejoko.ins != null)
        {
            SkillKamejoko.ins.collision();
            hit(SkillKamejoko.ins.damage);
        }
    }
    /// <summary>
    /// Subtracts damage, clamps at 0, updates both HP bars, and on death runs the death effects,
    /// the roster update and the win or next-round logic.
    /// </summary>
    private void hit(int _damage)
    {
        hp -= _damage;
        hp = (hp >= 0) ? hp : 0;
        // A boss crossing a fifth of its hp starts the armor cycle immediately, once.
        if (checkIs20HP() && isBoss && !is20HP)
        {
            is20HP = true;
            StartCoroutine(showProtect20(0));
        }
        if(GameSave.gameMode){
            // Example: hp 300 of 1000 sets the bar's x scale to 0.3.
            HPPercent = (float)hp/hp_Start;
            sliderHP.transform.localScale = new Vector3(HPPercent,1.0f,1.0f);
        }
        

        GUIINGAME.ins.update_hp_enemy(GameSave.getPercent(hp, hp_Start));
        if (hp > 0)
        {
            StartCoroutine(runAudio(sourceHero, clip_hit, 0.0f));
        }
        if (hp <= 0)
        {
            bg_HP.SetActive(false);
            // Slow motion for the death; Invoke counts scaled time, so at 0.4 the one-second delay
            // lasts about 2.5 real seconds.
            Time.timeScale = 0.4f;
            Invoke("returnTimeScale",1.0f);
            StartCoroutine(runAudio(sourceHero, clip_die, 0.0f));
            // Outside gameMode the whole game pauses; in gameMode only this enemy's collider is
            // disabled, and it is destroyed after 5 seconds.
            if (!GameSave.gameMode) GameSave.pauseGame = true;
            objChild.SetActive(false);
            effectDie.SetActive(true);
            if (GameSave.gameMode)
            {
                GetComponent<Collider2D>().enabled = false;
                StartCoroutine(destroyEnemy());
            }

            if (!GameSave.gameMode)
            {
                // Outside gameMode the current opponent is the head of the three parallel lists,
                // so their first entries are removed together.
                GameController.instance.listEnemy.RemoveAt(0);
                GameController.instance.listLevel.RemoveAt(0);
                GameController.instance.listEnemyPreLoad.RemoveAt(0);
            }
            else
            {
                // In gameMode entries are removed wherever the preloaded Enemy has the same
                // namePlayer.
                for (int i = 0; i < GameController.instance.listEnemyPreLoad.Count; i++)
                {
                    if (GameController.instance.listEnemyPreLoad[i].GetComponent<Enemy>().namePlayer.Equals(namePlayer))
                    {
                        GameController.instance.listEnemy.RemoveAt(i);
                        GameController.instance.listLevel.RemoveAt(i);
                        GameController.instance.listEnemyPreLoad.RemoveAt(i);
                    }
                }
            }

            GameSave.WritePlayerPrefebsInt("KILL", GameSave.ReadPlayerPrefebsInt("KILL") + 1);
            // Remaining count decides what follows: outside gameMode, more than one loads the next
            // round and exactly one loads the final round.
            int number = GameController.instance.listEnemy.Count;
            if (number > 0)
            {
                if (!GameSave.gameMode)
                {
                    if (number > 1)
                    {
                        GameSave.numRound++;
                        StartCoroutine(delayLoadEnemy(2.0f));
                    }
                    else if (number == 1)
                    {
                        StartCoroutine(delayLoadEnemyFinal(2.0f));
                    }
                }
                else
                {

                    // In gameMode only even counts load anything: above 2 loads a new round,
                    // exactly 2 the final one, and an odd count loads nothing.
                    if (number % 2 == 0 && number > 2)
                    {
                        GameSave.numRound++;
                        StartCoroutine(delayLoadEnemy(2.0f));
                    }
                    else if (number % 2 == 0 && number == 2)
                    {
                        StartCoroutine(delayLoadEnemyFinal(2.0f));
                    }


                }

            }
            else
            {
                if (!GameSave.gameMode)
                {
                    // Victory in normal mode raises the saved level unless the maximum was already
                    // reached, and records the first pass of level 1.
                    if (!GameSave.isMaxLevel())
                    {
                        int valueLast = GameSave.getLevelPlayNormal();
                        if(valueLast == 1 && GameSave.ReadPlayerPrefebsString("LEVEL_1_PASS_FIRST").Equals("NO")){
                            GameSave.WritePlayerPrefebsString("LEVEL_1_PASS_FIRST","YES");
                        }
                        valueLast++;
                        // Clamped to DEFINE.LEVELMAX; reaching it also writes MAX_LEVEL as YES.
                        valueLast = (valueLast < DEFINE.LEVELMAX) ? valueLast : DEFINE.LEVELMAX;
                        GameSave.setLevelPlayNormal(valueLast);
                        if (valueLast == DEFINE.LEVELMAX)
                        {
                            GameSave.WritePlayerPrefebsString("MAX_LEVEL", "YES");
                        }

                    }
                }
                else
                {
                    int valueLast = GameSave.getLevelPlayAdvance();
                    // Advance mode level rises by one only while below DEFINE.LEVELMAX2.
                    if(valueLast < DEFINE.LEVELMAX2){
                        GameSave.setLevelPlayAdvance(valueLast+1);
                    }

                   
                }

                // The win screen follows 2 seconds after endGame is set.
                GameSave.endGame = true;
                StartCoroutine(delayWIN(2.0f));
            }
        }
    }

    private void returnTimeScale(){
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// The GUI loads the next opponent before this one is destroyed.
    /// </summary>
    private IEnumerator delayLoadEnemy(float times)
    {
        yield return new WaitForSeconds(times);
        GUIINGAME.ins.loadEnemyRound();
        Destroy(gameObject);
    }

    private IEnumerator delayLoadEnemyFinal(float times)
    {
        yield return new WaitForSeconds(times);
        GUIINGAME.ins.loadEnemyRoundFinal();
        Destroy(gameObject);
    }

    private IEnumerator delayWIN(float times)
    {
        yield return new WaitForSeconds(times);
        GUIINGAME.ins.WIN_GAME();
    }


    private void showReady()
    {


    }

    private IEnumerator destroyEnemy()
    {
        yield return new WaitForSeconds(5.0f);
        Destroy(gameObject);
    }
}
