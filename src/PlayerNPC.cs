using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class PlayerNPC : MonoBehaviour
{
    public int numSSJ = 0;
    [SerializeField]
    int numSkillDefault = -1;
    [SerializeField]
    int numSkillKaioKen = -1;
    [SerializeField]
    int numSkillDragon = -1;

    [SerializeField]
    int numAudioSSJ = -1;
    [SerializeField]
    int numAttackSSJ = -1;
    [SerializeField]
    public string namePlayer;
    [SerializeField]
    public int level;
    [SerializeField]
    public int hp;
    [SerializeField]
    public int mana;
    [SerializeField]
    public int hp_Start;
    [SerializeField]
    public int mana_Start;
    [SerializeField]
    float speed;
    [SerializeField]
    public float timeRecupMana;
    public int lvRecupMana;

    [SerializeField]
    int manaSkill;
    [SerializeField]
    int damageSkill;
    [SerializeField]
    public float timeDelaySkill1;
    [SerializeField]
    public float timeDelaySkill2;
    [SerializeField]
    public float timeDelaySkill3;
    [SerializeField]
    public float timeDelaySkill4;
    [SerializeField]
    public float timeDelaySkill5;
    [SerializeField]
    int timeIncreaseDamage;
    [SerializeField]
    public int timeArmor;
    Vector3 target;

    public Animator animator;
    [SerializeField]
    int numSkillNhieuChuong;
    [SerializeField]
    int numPearlStar;

    [Serializable]
    public class InfoSkill
    {
        public string nameSkill;
        public int damage;
        public int mana;
    }
    public InfoSkill[] LIST_INFO_SKILL;
    public bool isProtect = false;

    public GameObject pointSkill;
    public GameObject pre_Skill;
    public GameObject _ren;
    public GameObject objProtect;
    public GameObject effectDie;
    public GameObject objChild;

    public List<GameObject> list_skill_default;
    public List<GameObject> _list_many_skill;
    public List<GameObject> _listAudioSSJ;
    public List<GameObject> _list_kamejoko_1;
    public List<GameObject> _list_kamejoko_1_1;
    public List<ChangeSprites> listChangeSpites;
    public ChangeSortingSprites changeSorting;
    public List<GameObject> _listHit;

    public BonusController _bonusController;

    public List<GameObject> list_skill_kaioken;
    public List<GameObject> list_skill_dragon;

    public GameObject _skill_kamejoko_2;
    public GameObject _skill_dragon;
    public GameObject targetKamejoko;
    public GameObject targetKaioken;
    public GameObject targetManySkill;
    public GameObject objEffectSSJ;
    public GameObject objEffectSSJ_0;
    public GameObject anim_power_ssj;
    public GameObject obj_done_SSJ;
    public GameObject objArmorSSJ;

    public GameObject fxBuffHP;
    public GameObject fxBuffMana;
    public GameObject fxBuffManaHP;
    public GameObject fxEatItem;
    public GameObject fxHitFire;

    Rigidbody2D rigid2D;
    Collider2D coll2D;

    [Header("=====Music====")]
    public AudioSource sourceForce;
    public AudioSource sourceHero;
    public AudioClip clip_an_dau_than;
    public AudioClip clip_ssj;
    public AudioClip clip_eatItem;
    public AudioClip clip_hit;
    public AudioClip clip_hit_armor;
    public AudioClip clip_die;
    public AudioClip clip_many_skill;
    public AudioClip clip_smile;
    public GameObject audioDragon;
    public GameObject audioKaioken;
    public GameObject audioKamehaMeha;
    public GameObject audioSSJ;
    public GameObject audioManySkill;

    Vector2 targetMove;

    public int levelSkill1, levelSkill2, levelSkill3, levelSkill4, levelSkill5;
    Vector2 vectorMove = Vector2.zero;

    private int numAnimation;

    public List<Image> listImgSkillHero;

    bool checkTut = false;

    public GameObject auraAuto;
    public List<SpriteRenderer> aura;

    [Header("====Change color with level====")]
    Color32 colorAura_1 = new Color32(255, 255, 255, 255);
    Color32 colorAura_2 = new Color32(232, 255, 17, 255);
    Color32 colorAura_3 = new Color32(27, 3, 103, 255);
    Color32 colorAura_4 = new Color32(255, 0, 0, 255);
    public List<many_skill_parent> lstManySkill;
    public List<DragonFight> lstManySkillVegeta;
    public List<SpriteRenderer> listSpriteKaioken;
    public LineRenderer lineKamejoko;

    void OnEnable()
    {
        if (this.tag.Equals("Hero"))
        {
            GameSave.isAttackSSJ = true;
            StartCoroutine(delayStart());
            animator.Play("run");
            coll2D = GetComponent<Collider2D>();
            lvRecupMana = 0;
            StartCoroutine(recuperateMana());
            levelSkill1 = GameSave.getLevelSkill("SKILL 1");
            levelSkill2 = GameSave.getLevelSkill("SKILL 2");
            levelSkill3 = GameSave.getLevelSkill("SKILL 3");
            levelSkill4 = GameSave.getLevelSkill("SKILL 4");
            levelSkill5 = GameSave.getLevelSkill("SKILL 5");

            StartCoroutine(delayGetLevelSkill());
            doneTutSSJFirstly = GameSave.ReadPlayerPrefebsString("DONE_TUT_SSJ");
        }
    }

    public void destroyNow()
    {
        hit(20000000);
    }

    /// <summary>
    /// Waits half a second before registering with GUIINGAME and GameController and looking up the
    /// skill targets by name, so those objects are in place first. The skill images are taken anew
    /// on each enable, one per skill.
    /// </summary>
    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(0.5f);
        GUIINGAME.ins.startGame();
        GUIINGAME.ins.hero = this;
        GameController.instance.hero = gameObject;
        targetKamejoko = GameObject.Find("_target_kamejoko");
        targetKaioken = GameObject.Find("_target_kaioken");
        targetManySkill = GameObject.Find("_target_manySkill");

        listImgSkillHero.Clear();
        for (int a = 0; a < GUIINGAME.ins.listImg.Count; a++)
        {
            listImgSkillHero.Add(GUIINGAME.ins.listImg[a]);
        }
    }

    /// <summary>
    /// Waits the same half second as delayStart, then builds the stat key from numSSJ and
    /// GameSave.getVal() and loads stats through readData.
    /// </summary>
    IEnumerator delayGetLevelSkill()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.tag == "Hero")
        {
            namePlayer = "SSJ" + numSSJ.ToString() + GameSave.getVal();
            readData();
        }
    }

    IEnumerator runAudio(AudioSource _sourcePlay, AudioClip _clip, float times)
    {
        yield return new WaitForSeconds(times);

        if (GameSave.isSoundON)
        {
            _sourcePlay.clip = _clip;
            _sourcePlay.Play();
        }
    }

    void Update()
    {
        if (this.tag == "Hero" && GameSave.isMove && GameController.isStartGame)
        {
            playerMovement();
        }

#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.S))
        {
            hit(2000000);
        }
#endif
    }

    public void attack_SkillDefault(int target)
    {
        if (isAttackSkillDefault())
        {
            if (checkAttack(LIST_INFO_SKILL[0].mana))
            {
                animator.Play("attack");
                StartCoroutine(attack(pre_Skill, target, timeDelaySkill1));
            }
        }
    }

    public void attack_skill_nhieu_chuong()
    {
        if (isAttackOkMany())
        {
            if (checkAttack(LIST_INFO_SKILL[1].mana))
            {
                StartCoroutine(attack_skill_nhieu_chuong(pre_Skill, 1, 0.15f));
                animator.Play("many_skill");
            }
        }
    }

    /// <summary>
    /// GameSave.isAttackSSJ works as a one-shot latch. It is cleared here and set again in
    /// enableSet, so a second tap cannot start a second transform while one runs.
    /// </summary>
    public void attack_ssj()
    {
        if (isSSJ())
        {
            if (GameSave.isAttackSSJ)
            {
                GameSave.isAttackSSJ = false;
                attack_ssj_tutorial();
            }
        }
    }

    /// <summary>
    /// Cycles numAudioSSJ through 0 and 1 only; from its start value of -1 the first call plays
    /// entry 0. _listAudioSSJ must hold at least two objects.
    /// </summary>
    public void runAudioSSJ()
    {
        numAudioSSJ++;
        numAudioSSJ = numAudioSSJ < 2 ? numAudioSSJ : 0;
        _listAudioSSJ[numAudioSSJ].SetActive(true);
    }

    /// <summary>
    /// Transforms only while GameSave.numSSJ is below the current limit. isProtect is set here and
    /// cleared at the end of enableSet, so the hero takes no skill_enemy or kamejoko damage during
    /// the animation.
    /// </summary>
    public void attack_ssj_tutorial()
    {
        if (GameSave.numSSJ < GameSave.getCurrentSSJ())
        {
            if (!GameSave.autoSSJ)
            {
                objEffectSSJ_0.SetActive(true);
            }
            else
            {
                auraAuto.SetActive(true);
            }
            objArmorSSJ.SetActive(true);
            numAudioSSJ++;
            numAudioSSJ = numAudioSSJ < 2 ? numAudioSSJ : 0;
            _listAudioSSJ[numAudioSSJ].SetActive(true);
            animator.Play("ssj");

            GUIINGAME.ins.runAnimMaskSSJ();
            StartCoroutine(enableSet(.75f));
            isProtect = true;
        }
    }

    /// <summary>
    /// Reloads stats for the current numSSJ and refills hp and mana. The SSJ mask is shown once the
    /// level reaches the current limit, so no further transform is offered.
    /// </summary>
    IEnumerator delayAttackSSJ(float times)
    {
        yield return new WaitForSeconds(times);
        namePlayer = "SSJ" + numSSJ.ToString() + GameSave.getVal();
        readData();
        hp = hp_Start;
        mana = mana_Start;

        GUIINGAME.ins.updateCurrentSSJ(numSSJ);
        GUIINGAME.ins.update_hp_player(1);
        GUIINGAME.ins.update_mana_player(1);
        StartCoroutine(delaySSJ(0.75f));

        if (numSSJ >= GameSave.getCurrentSSJ())
        {
            GUIINGAME.ins.mask_SSJ.SetActive(true);
        }

        getManaSkill();
    }

    /// <summary>
    /// Runs the transform after the caller's delay. The level rises by the stored click count but
    /// is capped at 20 and at GameSave.getCurrentSSJ(); for example numSSJ 3 plus 4 clicks with a
    /// current cap of 5 gives 5. The new level also becomes lvRecupMana, which raises mana
    /// regeneration.
    /// </summary>
    IEnumerator enableSet(float times)
    {
        yield return new WaitForSeconds(times - 0.15f);

        anim_power_ssj.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        // Caps the pending click count at the current limit before adding it.
        GameSave.numClickSSJRecal = GameSave.numClickSSJRecal <= GameSave.getCurrentSSJ() ? GameSave.numClickSSJRecal : GameSave.getCurrentSSJ();
        numSSJ = numSSJ + GameSave.numClickSSJRecal;
        numSSJ = numSSJ < 20 ? numSSJ : 20;
        numSSJ = numSSJ <= GameSave.getCurrentSSJ() ? numSSJ : GameSave.getCurrentSSJ();
        lvRecupMana = numSSJ;

        GameSave.numSSJ = numSSJ;

        // Level 4 and level 6 each show the step screen for a newly unlocked skill, also when a
        // jump passes them; each step screen shows until its tutorial is done.
        if (numSSJ >= 4)
        {
            StartCoroutine(GUIINGAME.ins.showStepKaioken(2f));
        }

        if (numSSJ >= 6)
        {
            StartCoroutine(GUIINGAME.ins.showStepDragon(2f));
        }

        getColorAura();

        GameSave.checkSSJRecall = false;
        // Sprites swap on the next frame, and skill sprites swap half a second later, both using
        // the numSSJ just set.
        Invoke("changeSprites", 0);
        Invoke("getChangeSpriteForSkill", 0.5f);
        GameSave.isFlag = false;
        GameSave.checkSSJRecall = true;
        GameSave.numClickSSJRecal = 0;
        GameSave.isAttackSSJ = true;

        // Stats for the new level load 0.1 s later, and hp and mana refill to the new maximums.
        StartCoroutine(delayAttackSSJ(0.1f));

        yield return new WaitForSeconds(0.75f);
        anim_power_ssj.SetActive(false);
        obj_done_SSJ.SetActive(true);

        yield return new WaitForSeconds(0.45f);
        obj_done_SSJ.SetActive(false);
        isProtect = false;
        objArmorSSJ.SetActive(false);
        animAura.Play("close");
        GameSave.isAttackSSJ = true;
    }
    private void changeSprites()
    {

        // Loads the sprite set from Resources at ChangeSSJ/Sprites_<hero type>/ssj<numSSJ>. A part
        // with no sprite of the matching name gets null and draws nothing.
        Sprite[] sprites = Resources.LoadAll<Sprite>("ChangeSSJ/Sprites_" + GameSave.getTypeHero() + "/ssj" + numSSJ);
        for (int a = 0; a < listChangeSpites.Count; a++)
        {
            Sprite sprite = Array.Find<Sprite>(sprites, (Sprite item) => item.name == listChangeSpites[a].nameEquals);
            if (sprite)
            {
                listChangeSpites[a]._ren.sprite = sprite;
            }
            else
            {
                listChangeSpites[a]._ren.sprite = null;
            }
        }

        if (gameObject.name.Equals(DEFINE.VEGETA))
        {
            changeSorting.changeLayer(numSSJ);
        }

    }
    public void attack_kaioken()
    {
        if (isAttackOk())
        {
            if (checkAttack(LIST_INFO_SKILL[2].mana))
            {
                audioKaioken.SetActive(true);
                GameSave.isMove = false;
                animator.Play("kaioken");
                // Cycles 0 to 2 through the three kaioken objects, so list_skill_kaioken needs
                // three entries.
                numSkillKaioKen++;
                numSkillKaioKen = numSkillKaioKen < 3 ? numSkillKaioKen : 0;
                attackKaioken(list_skill_kaioken[numSkillKaioKen], 1);
                // Movement is blocked for 3 s, longer than the 1.75 s the kaioken target takes to
                // aim.
                StartCoroutine(delayMove(3));
            }
        }
    }

    public void attack_kamejoko()
    {
        if (isAttackOk())
        {
            if (checkAttack(LIST_INFO_SKILL[3].mana))
            {
                GameSave.isMove = false;
                audioKamehaMeha.SetActive(true);
                animator.Play("kamehameha");

                // The charge object shows at once, the beam fires at 1.3 s and movement returns at
                // 2.75 s, after the beam.
                StartCoroutine(delay_Kamejoko1(0));
                StartCoroutine(attackkamejoko(1.3f));
                StartCoroutine(delayMove(2.75f));
            }
        }
    }

    IEnumerator delayMove(float times)
    {
        yield return new WaitForSeconds(times);
        GameSave.isMove = true;
    }

    public void attack_dragon()
    {
        if (isAttackOk())
        {
            if (checkAttack(LIST_INFO_SKILL[4].mana))
            {
                audioDragon.SetActive(true);
                animator.Play("dragon");
                StartCoroutine(callDragon(timeDelaySkill5));
            }
        }
    }

    public void useArmor()
    {
        isProtect = true;
        objProtect.SetActive(true);
        Invoke("notUseArmor", timeArmor);
    }

    void notUseArmor()
    {
        isProtect = false;
        objProtect.SetActive(false);
    }

    bool isAttackSkillDefault()
    {
        if (!GameSave.pauseGame && hp > 0)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle") || animator.GetCurrentAnimatorStateInfo(0).IsName("attack"))
            {
                return true;
            }
        }
        return false;
    }

    bool isAttackOk()
    {
        if (!GameSave.pauseGame && hp > 0)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True in the "ssj" or "idle" state, and only while the game is not paused and hp is above 0.
    /// </summary>
    public bool isSSJ()
    {
        if (!GameSave.pauseGame && hp > 0 && (animator.GetCurrentAnimatorStateInfo(0).IsName("ssj") || animator.GetCurrentAnimatorStateInfo(0).IsName("idle")))
        {
            return true;
        }
        return false;
    }

    bool isAttackOkMany()
    {
        if (!GameSave.pauseGame && hp > 0)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle") || animator.GetCurrentAnimatorStateInfo(0).IsName("many_skill"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Continuous beams damage only when their hit effect is inactive, so the effect object's
    /// lifetime sets how often damage repeats.
    /// </summary>
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.name.Equals("BeamFire"))
        {
            if (!fxHitFire.activeSelf)
            {
                fxHitFire.SetActive(true);
                SkillEnemy enemy = coll.GetComponent<SkillEnemy>();
                hit(enemy.damage);
            }
        }

        if (coll.name.Equals("Laser"))
        {
            if (!_listHit[2].activeSelf)
            {
                _listHit[2].SetActive(true);
                hit(GameSave.dame3Enemy);
            }
        }
    }

    /// <summary>
    /// Everything here is skipped once hp reaches 0, so a defeated hero takes no more hits or
    /// bonuses.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (hp > 0)
        {
            if (coll.tag.Equals("Ball"))
            {
                _listHit[1].SetActive(true);
                hit(GameSave.dame3Enemy);
                coll.gameObject.SetActive(false);
            }

            if (coll.tag.Equals("Laser_yellow"))
            {
                _listHit[1].SetActive(true);
                hit(GameSave.dame2Enemy);
            }

            #region KING GIANT

            if (coll.name.Equals("SkillEnemy2_King"))
            {
                _listHit[0].SetActive(true);
                hit(SkillGiantKing.ins.damage);
                SkillGiantKing.ins.hitDone();
            }


            if (coll.name.Equals("BeamFire") || coll.name.Equals("BeamFire2"))
            {
                fxHitFire.SetActive(true);
            }

            if (coll.tag.Equals("Laser"))
            {
                _listHit[2].SetActive(true);
                hit(GameSave.dame3Enemy);
            }

            #endregion

            if (coll.tag == "Bonus")
            {
                fxEatItem.SetActive(true);
                StartCoroutine(runAudio(sourceForce, clip_eatItem, 0));

                Bonus bonus = coll.GetComponent<Bonus>();
                //Bouns Armor 
                if (bonus.id == GameSave.BonusDefine.bonusArmor())
                {
                    isProtect = true;
                    objProtect.SetActive(true);
                    StartCoroutine(returnisArmor(timeArmor));
                }
                //Bonus Gold
                if (bonus.id == GameSave.BonusDefine.bonusGold())
                {
                    GameSave.addGold(100);
                    GameSave.totalGoldEarn += 100;
                    GUIINGAME.ins.update_gold(GameSave.getGold());
                }

                // Blue pea refills mana. After 10 s, returnDameSkill cuts damageSkill to its
                // larger half.
                if (bonus.id == GameSave.BonusDefine.bonusPeaBlue())
                {
                    fxBuffMana.SetActive(true);
                    mana = mana_Start;
                    GUIINGAME.ins.update_mana_player(1);

                    StartCoroutine(returnDameSkill(10));
                    getManaSkill();
                }

                if (bonus.id == GameSave.BonusDefine.bonusPeaGreen())
                {
                    eat_peace_green();
                    getManaSkill();
                }

                if (bonus.id == GameSave.BonusDefine.bonusPeaRed())
                {
                    fxBuffHP.SetActive(true);
                    hp = hp_Start;
                    GUIINGAME.ins.update_hp_player(1);

                    getManaSkill();
                }

                bonus.reset();
            }

            if (coll.tag == "skill_enemy")
            {
                if (!isProtect)
                {
                    hit(coll.GetComponent<SkillEnemy>().damage);
                }
            }


            // Increments the id of the pearl it touched as well as the saved count.
            if (coll.tag == "PearlStar")
            {
                StartCoroutine(runAudio(sourceForce, clip_eatItem, 0));
                PearStar _pearStar = coll.GetComponent<PearStar>();
                _pearStar.id++;
                GameSave.numPearlStar++;
            }

            if (coll.name == "circle_kamejoko_enemy")
            {
                if (!isProtect)
                {
                    hit(SkillKamejokoEnemy.ins.damage);
                }
                else
                {
                    StartCoroutine(runAudio(sourceHero, clip_hit_armor, 0));
                }
                SkillKamejokoEnemy.ins.collision();
            }

            if (coll.tag.Equals("skill_return"))
            {
                Skill _skill = coll.GetComponent<Skill>();
                hit(_skill.damage);
                _skill.controlEffect();
            }
        }
    }
    /// <summary>
    /// Clamps hp at 0 and sends the bar a fraction through getPercent. On defeat the normal stage
    /// drops by one, but never below 1 and not at max level. The advance stage drops only while
    /// above 1. Collision, pause and end flags are set before the lose screen, which appears 3 s
    /// later.
    /// </summary>
    void hit(int _damage)
    {
        if (GameSave.isVibrateON)
        {
            Handheld.Vibrate();
        }

        hp -= _damage;
        hp = hp >= 0 ? hp : 0;

        GUIINGAME.ins.update_hp_player(GameSave.getPercent(hp, hp_Start));

        if (hp > 0)
        {
            StartCoroutine(runAudio(sourceHero, clip_hit, 0));
        }

        if (hp <= 0)
        {
            if (!GameSave.gameMode)
            {
                if (!GameSave.isMaxLevel())
                {
                    int lv = GameSave.getLevelPlayNormal();
                    lv--;
                    if (lv == 0)
                    {
                        lv = 1;
                    }
                    GameSave.setLevelPlayNormal(lv);
                    
                }

            }
            else
            {
                int lv = GameSave.getLevelPlayAdvance();
                if (lv > 1)
                {
                    GameSave.setLevelPlayAdvance(lv - 1);
                   
                }
            }
            StartCoroutine(runAudio(sourceHero, clip_die, 0));
            coll2D.enabled = false;
            GameSave.pauseGame = true;
            GameSave.endGame = true;
            objChild.SetActive(false);
            effectDie.SetActive(true);
            StartCoroutine(runAudio(sourceHero, clip_smile, 1.5f));
            StartCoroutine(delayLOSEGAME());
        }
    }

    public void eat_peace_green()
    {
        fxBuffManaHP.SetActive(true);
        hp = hp_Start;
        mana = mana_Start;

        GUIINGAME.ins.update_hp_player(1);
        GUIINGAME.ins.update_mana_player(1);
    }

    public void use_peace_green()
    {
        StartCoroutine(runAudio(sourceHero, clip_an_dau_than, 0));
        fxBuffManaHP.SetActive(true);
        hp = hp_Start;
        mana = mana_Start;
        GUIINGAME.ins.update_hp_player(1);
        GUIINGAME.ins.update_mana_player(1);
        getManaSkill();
    }

    IEnumerator delayLOSEGAME()
    {
        yield return new WaitForSeconds(3f);
        GUIINGAME.ins.LOSE_GAME();
    }

    IEnumerator returnisArmor(float times)
    {
        yield return new WaitForSeconds(times);
        isProtect = false;
        objProtect.SetActive(false);
    }

    IEnumerator disableGO(GameObject obj, float times)
    {
        yield return new WaitForSeconds(times);
        obj.SetActive(false);
    }

    /// <summary>
    /// Halves damageSkill by subtraction, so an odd value keeps the larger half: 7 becomes 4.
    /// </summary>
    IEnumerator returnDameSkill(float times)
    {
        yield return new WaitForSeconds(times);
        damageSkill = damageSkill - (damageSkill / 2);
    }

    /// <summary>
    /// OBJECT ATTACK
    /// </summary>
    IEnumerator attack(GameObject obj, int target, float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame)
        {
            // Cycles 0 to 14, so list_skill_default needs 15 entries. The index advances even when
            // the hero is dead and nothing fires.
            numSkillDefault++;
            numSkillDefault = numSkillDefault < 15 ? numSkillDefault : 0;

            if (!isHeroDie())
            {
                list_skill_default[numSkillDefault].SetActive(true);
                Skill _load = list_skill_default[numSkillDefault].GetComponent<Skill>();
                _load.damage = LIST_INFO_SKILL[0].damage;
                _load.target = target;
                CalculatorManaPerSkill(LIST_INFO_SKILL[0].mana);
            }
        }
    }

    /// <summary>
    /// Checks mana again after the delay against manaSkill, a tenth of max mana, but charges the
    /// many-skill cost.
    /// </summary>
    IEnumerator attack_skill_nhieu_chuong(GameObject obj, int target, float times)
    {
        yield return new WaitForSeconds(times);
        if (checkAttack(manaSkill))
        {
            if (!GameSave.pauseGame && !isHeroDie())
            {
                StartCoroutine(runAudio(sourceHero, clip_many_skill, 0));
                // Fires the current index first and then advances, wrapping at the list size.
                _list_many_skill[numSkillNhieuChuong].SetActive(true);

                numSkillNhieuChuong++;
                numSkillNhieuChuong = numSkillNhieuChuong < _list_many_skill.Count ? numSkillNhieuChuong : 0;

                CalculatorManaPerSkill(LIST_INFO_SKILL[1].mana);
            }
        }

    }

    void attackKaioken(GameObject obj, int target)
    {
        if (!GameSave.pauseGame && !isHeroDie())
        {
            obj.SetActive(true);
            StartCoroutine(setTargetKaioKen());
            Skill _load = obj.GetComponent<Skill>();
            _load.damage = LIST_INFO_SKILL[2].damage;
            _load.target = target;
            _load.objTarget = targetKaioken.transform;
            CalculatorManaPerSkill(LIST_INFO_SKILL[2].mana);
        }
    }

    void activeManySkill(List<GameObject> listObj)
    {
        for (int a = 0; a < listObj.Count; a++)
        {
            listObj[a].SetActive(true);
        }
    }

    bool isHeroDie()
    {
        if (hp <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Aims 1.75 s after firing. In advance mode it falls back from enemy to enemy1 to a fixed
    /// point at x = 15.
    /// </summary>
    IEnumerator setTargetKaioKen()
    {
        yield return new WaitForSeconds(1.75f);

        if (GameSave.gameMode == false)
        {
            targetKaioken.transform.localPosition = GUIINGAME.ins.enemy.transform.position;
        }
        else
        {
            if (GameController.instance.enemy == null)
            {
                if (GameController.instance.enemy1 == null)
                {
                    targetKaioken.transform.localPosition = new Vector3(15.0f, 0.0f, 0.0f);
                }
                else
                {
                    targetKaioken.transform.localPosition = GameController.instance.enemy1.transform.position;
                }
            }
            else
            {
                targetKaioken.transform.localPosition = GameController.instance.enemy.transform.position;
            }
        }
    }

    IEnumerator delay_Kamejoko1(float times)
    {
        yield return new WaitForSeconds(times);
        // Alternates 0 and 1 and shares the index through GameSave. attackkamejoko reads the same
        // field, so both calls use the same pair.
        numAttackSSJ++;
        numAttackSSJ = numAttackSSJ < 2 ? numAttackSSJ : 0;
        GameSave.numAttackSSJ = numAttackSSJ;
        _list_kamejoko_1[numAttackSSJ].SetActive(true);
    }

    IEnumerator attackkamejoko(float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame && !isHeroDie())
        {
            // Aims at enemy, else enemy1, else the fixed point at x = 15 that setTargetKaioKen uses.
            targetKamejoko.transform.position = GameController.instance.enemy != null ? GameController.instance.enemy.transform.position : GameController.instance.enemy1 != null ? GameController.instance.enemy1.transform.position : new Vector3(15.0f, 0.0f, 0.0f);
            _list_kamejoko_1_1[numAttackSSJ].SetActive(false);
            // Detaches the charge from the hero so it stays where it was placed, 1 unit right of
            // and 0.5 above the hero.
            _list_kamejoko_1[numAttackSSJ].transform.SetParent(null);
            _list_kamejoko_1[numAttackSSJ].transform.position = new Vector2(this.transform.position.x + 1f, this.transform.position.y + 0.5f);

            _skill_kamejoko_2.SetActive(true);
            SkillKamejoko _skill = _skill_kamejoko_2.GetComponent<SkillKamejoko>();
            _skill.damage = LIST_INFO_SKILL[3].damage;
            CalculatorManaPerSkill(LIST_INFO_SKILL[3].mana);
        }
    }

    IEnumerator callDragon(float times)
    {
        yield return new WaitForSeconds(times);

        if (!GameSave.pauseGame && !isHeroDie())
        {
            numSkillDragon++;
            numSkillDragon = numSkillDragon < 2 ? numSkillDragon : 0;
            list_skill_dragon[numSkillDragon].SetActive(true);
            Skill _load = list_skill_dragon[numSkillDragon].GetComponent<Skill>();
            _load.damage = LIST_INFO_SKILL[4].damage;
            CalculatorManaPerSkill(LIST_INFO_SKILL[4].mana);
        }
    }

    IEnumerator delaySSJ(float times)
    {
        yield return new WaitForSeconds(times);
        animAura.Play("close");
        yield return new WaitForSeconds(2.5f);
    }

    IEnumerator delayDisableSSJ(float times)
    {
        yield return new WaitForSeconds(times);
        isProtect = false;
        objProtect.SetActive(false);
    }

    /// <summary>
    /// Only the hero pays mana; any other tag may always attack.
    /// </summary>
    bool checkAttack(int _mana)
    {
        if (this.tag == "Hero")
        {
            if (mana >= _mana)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Mana never goes below 0. The percent bar is updated only for the hero, and the skill icons
    /// are refreshed each time.
    /// </summary>
    void CalculatorManaPerSkill(int _mana)
    {
        mana -= _mana;
        mana = mana >= 0 ? mana : 0;

        if (this.tag == "Hero")
        {
            GUIINGAME.ins.update_mana_player(GameSave.getPercent(mana, mana_Start));

        }

        if (checkIs20Ki() && checkTut == false)
        {
            checkTut = true;
            GUIINGAME.ins.callTutTapHeare();
        }

        getManaSkill();
    }
    void fullMana()
    {
        mana = mana_Start;
        GUIINGAME.ins.update_mana_player(1);
    }

    /// <summary>
    /// True only at level 0, with mana at half or less, before the first transform tutorial is
    /// done. checkTut makes the tap hint show once.
    /// </summary>
    bool checkIs20Ki()
    {
        if (numSSJ == 0)
        {
            if (mana <= mana_Start / 2)
            {
                if (doneTutSSJFirstly.Equals("NO"))
                {
                    return true;
                }
            }
        }
        return false;
    }

    string doneTutSSJFirstly = string.Empty;

    /// <summary>
    /// Restarts itself every timeRecupMana seconds, adding 25 × (lvRecupMana + 1) capped at max
    /// mana; level 3 gives 100 per tick. A timeRecupMana of 0 makes it run every frame.
    /// </summary>
    IEnumerator recuperateMana()
    {
        yield return new WaitForSeconds(timeRecupMana);
        mana += (25 * (lvRecupMana + 1));
        mana = mana <= mana_Start ? mana : mana_Start;
        GUIINGAME.ins.update_mana_player(GameSave.getPercent(mana, mana_Start));
        getManaSkill();
        StartCoroutine(recuperateMana());
    }

    /// <summary>
    /// Derives every skill cost and damage from the loaded stats. manaSkill is a tenth of max mana,
    /// so 1000 mana gives costs of 50, 100, 500, 400 and 500. Each skill level adds 5% damage, so
    /// with damage 40 and skill level 2, skill 0 deals 40 + 4 = 44.
    /// </summary>
    public void readData()
    {
        Player player = new Player();
        player.name = namePlayer;
        player.init();
        hp = (int)(player.hp * GameSave.config_index_hero);
        GameSave.HPHero = hp;
        mana = player.mana;
        damageSkill = player.damage;
        hp_Start = hp;
        mana_Start = mana;

        manaSkill = mana / 10;
        player.level = player.level == 0 ? 1 : player.level;

        LIST_INFO_SKILL[0].damage = damageSkill + Mathf.RoundToInt(damageSkill * GameSave.getPercent(5 * levelSkill1, 100));
        // manaSkill / 2 is integer division, so rounding does not change it: 105 gives 52.
        LIST_INFO_SKILL[0].mana = Mathf.RoundToInt(manaSkill / 2);

        int s = Mathf.RoundToInt(damageSkill * GameSave.getPercent(50f, 100));
        LIST_INFO_SKILL[1].damage = s + Mathf.RoundToInt(s * GameSave.getPercent(5 * levelSkill2, 100));
        LIST_INFO_SKILL[1].mana = manaSkill;
        string _typeHero = GameSave.getTypeHero();
        if (_typeHero.Equals(DEFINE.SONGOKU))
        {
            GameSave.dameManySkill = LIST_INFO_SKILL[1].damage;
        }
        else
        {
            // Heroes other than SONGOKU store half the many-skill damage.
            GameSave.dameManySkill = Mathf.RoundToInt(LIST_INFO_SKILL[1].damage * GameSave.getPercent(50f, 100f));
        }

        LIST_INFO_SKILL[2].damage = damageSkill * 7 + Mathf.RoundToInt(damageSkill * 7 * GameSave.getPercent(5 * levelSkill3, 100));
        LIST_INFO_SKILL[2].mana = manaSkill * 5;

        LIST_INFO_SKILL[3].damage = damageSkill * 5 + Mathf.RoundToInt(damageSkill * 5 * GameSave.getPercent(5 * levelSkill4, 100));
        LIST_INFO_SKILL[3].mana = manaSkill * 4;

        LIST_INFO_SKILL[4].mana = manaSkill * 5;
        LIST_INFO_SKILL[4].damage = damageSkill * 10 + Mathf.RoundToInt(damageSkill * 10 * GameSave.getPercent(5 * levelSkill5, 100));
    }
    void playerMovement()
    {
        if (!isHeroDie())
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Vector2 temp_touch = Input.GetTouch(0).position;
                    // Only touches that begin on the left half of the screen move the hero; the
                    // right half is left for the skill buttons.
                    if (temp_touch.x < Screen.width / 2)
                    {
                        targetMove = Camera.main.ScreenToWorldPoint(temp_touch);

                        // The step grows with distance, so far touches close most of the gap in
                        // one frame.
                        float step = speed * Time.deltaTime * 1.5f;
                        step *= Vector3.Distance(transform.position, targetMove);
                        transform.position = Vector3.MoveTowards(transform.position, targetMove, step);

                        // lock position of player into camera workspace
                        var dist = (this.transform.position - Camera.main.transform.position).z;

                        var leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x;
                        // The right border is an eighth of the viewport's right world x, which
                        // keeps the hero near the left side.
                        var rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0, dist)).x / 8;

                        var topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).y;
                        var bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, dist)).y;
                        Vector3 sr = _ren.GetComponent<Renderer>().bounds.size;
                        transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, leftBorder + sr.x / 2, rightBorder - sr.x / 2),
                                                   Mathf.Clamp(this.transform.position.y, topBorder + sr.y / 2, bottomBorder - sr.y / 2),
                                                   this.transform.position.z);
                    }
                }
            }
        }
    }

    bool checkManaWithIndex(int index)
    {
        if (mana >= LIST_INFO_SKILL[index].mana)
        {
            return true;
        }

        return false;
    }

    Color32 color1 = new Color32(255, 255, 255, 255);
    Color32 color2 = new Color32(255, 255, 255, 120);

    /// <summary>
    /// Shows a skill icon opaque when mana covers its cost and at alpha 120 otherwise. The icon
    /// list index must match LIST_INFO_SKILL.
    /// </summary>
    void getManaSkill()
    {
        for (int a = 0; a < listImgSkillHero.Count; a++)
        {
            if (checkManaWithIndex(a))
            {
                listImgSkillHero[a].color = color1;
            }
            else
            {
                listImgSkillHero[a].color = color2;
            }
        }
    }

    public void reset()
    {
        objChild.SetActive(true);
        effectDie.SetActive(false);
    }

    /// <summary>
    /// The aura color is set by the level's band: from 6, from 11 and from 16.
    /// </summary>
    void getColorAura()
    {
        switch (numSSJ)
        {
            case int n when n >= 6 && n < 11:
                aura[0].color = colorAura_2;
                aura[1].color = colorAura_2;
                break;
            case int n when n >= 11 && n < 16:
                aura[0].color = colorAura_3;
                aura[1].color = colorAura_3;
                break;
            case int n when n >= 16:
                aura[0].color = colorAura_4;
                aura[1].color = colorAura_4;
                break;
        }
    }

    void getChangeSpriteForSkill()
    {
        Sprite changeSprites = changeTypeSkill();
        for (int a = 0; a < list_skill_default.Count; a++)
        {
            list_skill_default[a].GetComponent<Skill>().getSprites(changeSprites);
        }

        if (this.gameObject.name.Equals(DEFINE.SONGOKU))
        {
            for (int a = 0; a < lstManySkill.Count; a++)
            {
                lstManySkill[a].changMaterial(ColorController.ins.listMaterialTrailRenderer[GameSave.returnChildEnd()]);
            }
        }
        else if (this.gameObject.name.Equals(DEFINE.VEGETA))
        {
            Invoke("changeMultil", 0.25f);
            Invoke("changeKaioKen", 0.5f);
        }

        lineKamejoko.material = ColorController.ins.listMaterialKamejoko[GameSave.returnChildEnd()];
    }

    void changeMultil()
    {
        for (int a = 0; a < lstManySkillVegeta.Count; a++)
        {
            lstManySkillVegeta[a].changMaterial(ColorController.ins.listMaterialTrailRenderer[GameSave.returnChildEnd()]);
        }
    }

    void changeKaioKen()
    {
        for (int a = 0; a < listSpriteKaioken.Count; a++)
        {
            listSpriteKaioken[a].sprite = ColorController.ins.listSpriteKaioKen[GameSave.returnChildEnd()];
        }
    }

    Sprite changeTypeSkill()
    {
        // Needs a sprite entry for every level up to 20.
        return colorController.listSpriteSkillNormal[numSSJ];
    }

    public Animator animAura;
    public ColorController colorController;
}
