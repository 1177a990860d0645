/*
 * Controls a fighter whose stats come from a `Player` built from `namePlayer`. `readData` turns
 * those stats into per-skill mana costs and damage in `LIST_INFO_SKILL`. Each attack activates a
 * pooled skill object, often after a delay, and spends mana through `CalculatorManaPerSkill`. HP
 * and mana bars are tweened with iTween, and mana regenerates in a coroutine that restarts itself.
 * The SSJ transform raises `numSSJ`, reloads stats under a new name and swaps sprites from
 * Resources. Only an object tagged "Hero" moves by touch, is held to its mana, and updates its bar
 * when spending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
public class PlayerNPCTutorial : MonoBehaviour
{   
    public int numSSJ;
    [SerializeField] public string namePlayer;
    [SerializeField] public int level;
    [SerializeField] public int hp; 	   //chỉ số máu
    [SerializeField] public int mana;      //chỉ số năng lượng
    [SerializeField] public int hp_Start;  //chi so mau gốc
    [SerializeField] public int mana_Start; //chỉ số mana gốc

    [SerializeField] private int manaSkill;			//chỉ số năng lượng dùng để tung skill
    [SerializeField] private int damageSkill;		//chỉ số damge skill

    [SerializeField] public float timeDelaySkill1;   //time dealy skill
    [SerializeField] public float timeDelaySkill2;	 //time dealy skill
    [SerializeField] public float timeDelaySkill3;	 //time dealy skill
    [SerializeField] public float timeDelaySkill4;	 //time dealy skill
    [SerializeField] public float timeDelaySkill5;	 //time dealy skill

    // xuat hien FILL   máu và mana
    public Image imgHpPlayer;
    public Image imgManaPlayer;

    public List<GameObject> list_skill_default;     // skill default
    public List<GameObject> _list_many_skill;       // skill nhiều chương

    [SerializeField] private int numSkillNhieuChuong;  // số lượng skill skill nhiều chương

    public Animator animator;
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

    public GameObject audioDragon;
    public GameObject audioKaioken;
    public GameObject audioKamehaMeha;
    public GameObject audioSSJ;
    public GameObject audioManySkill;

    public InfoSkill[] LIST_INFO_SKILL;

    public GameObject pointSkill;   // điểm xuất phát của skill
    public GameObject pre_Skill; 	// skil default
    public GameObject objChild; 	// nai nít cua nhan vật
    /// <summary>
    /// Starts at -1 so the first increment in `attack` selects pool index 0.
    /// </summary>
    [SerializeField] private int numSkillDefault = -1; //skill default

    public GameObject effectDie;	 // hiệu ứng khi chết
    public GameObject _ren;
    //MOVE
    private Vector2 targetMove;
    private Vector2 vectorMove = Vector2.zero;
    [SerializeField] private float speed;

    //=========================== KAMEJOKO
    //Buttom KAMEJOKO
    public GameObject _skill_kamejoko_1;
    public GameObject _skill_kamejoko_1_1;
    public GameObject _skill_kamejoko_2;
    // DragonBall
    public GameObject _skill_dragon; 			// skill Dragon
    public List<GameObject> list_skill_kaioken; //skill kaioken
    public GameObject targetKamejoko; 			// target kamejoko
    public GameObject targetKaioken; 			// target kaoken
    [SerializeField] public float timeRecupMana;	// thoi gian hoi mana
    /// <summary>
    /// Each regeneration tick adds 45 * (lvRecupMana + 1) mana: level 0 adds 45, and after one SSJ
    /// it adds 90.
    /// </summary>
    public int lvRecupMana;						   // tang do hoi mana tang from 1 sau khi len ssj
    public List<ChangeSprites> listChangeSpites;

    //SSj
    public GameObject anim_power_ssj;
    public GameObject obj_done_SSJ;
    public GameObject objEffectSSJ;
    public GameObject objEffectSSJ_0;
    public GameObject objProtect;

    //Fx buffManaHP
    public GameObject fxBuffManaHP;
    /// <summary>
    /// Starts at -1 so the first kaioken uses `list_skill_kaioken[0]`.
    /// </summary>
    [SerializeField] private int numSkillKaioKen = -1; //skill kaioken
    void OnEnable()
    {
        // Stats must be loaded first so `mana_Start` is set before regeneration caps against it.
        readData();
        StartCoroutine(recuperateMana());
    }
    void Update()
    {
        // Kamehameha and kaioken clear `GameSave.isMove`, which stops touch movement here.
        if (tag == "Hero" && GameSave.isMove && GameController.isStartGame)
        {
            playerMovement();
        }
    }
    /// <summary>
    /// The clip is assigned to a shared source, so a new sound cuts off whatever that source was
    /// playing.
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
    //==========================================>ATTACK
    public void attack_SkillDefault(int target)
    {
        animator.Play("attack");
        StartCoroutine(attack(pre_Skill, target, timeDelaySkill1));
    }
    bool isAttackOkMany()
    {
        if (!GameSave.pauseGame && hp > 0)
        {
            // Firing is also allowed during "many_skill", so repeated taps can chain volleys
            // without returning to idle.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle") || animator.GetCurrentAnimatorStateInfo(0).IsName("many_skill"))
            {
                return true;
            }
        }
        return false;
    }
    public void attack_skill_nhieu_chuong()
    {
        // The entry check uses entry 0's cost, while the coroutine rechecks and spends entry 1's
        // cost 0.15 s later.
        if (isAttackOkMany() && checkAttack(LIST_INFO_SKILL[0].mana))
        {
            StartCoroutine(attack_skill_nhieu_chuong(pre_Skill, 1, 0.15f));
            animator.Play("many_skill");
        }
    }
    private IEnumerator attack_skill_nhieu_chuong(GameObject obj, int target, float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame && checkAttack(LIST_INFO_SKILL[1].mana))
        {
            StartCoroutine(runAudio(sourceHero, clip_many_skill, 0f));
            _list_many_skill[numSkillNhieuChuong].SetActive(true);
            numSkillNhieuChuong++;
            // The pool index wraps after 6 back to 0, so `_list_many_skill` needs at least seven
            // entries.
            numSkillNhieuChuong = (numSkillNhieuChuong < 7) ? numSkillNhieuChuong : 0;
            CalculatorManaPerSkill(LIST_INFO_SKILL[1].mana);
        }
    }
    public void attack_kamejoko()
    {
        // The check uses entry 2's cost, but the beam launched after 1 s uses entry 3's damage and
        // cost.
        if (checkAttack(LIST_INFO_SKILL[2].mana))
        {
            GameSave.isMove = false;
            audioKamehaMeha.SetActive(true);
            animator.Play("kamehameha");
            StartCoroutine(delay_Kamejoko1(0f));
            StartCoroutine(attackkamejoko(1f));
        }
    }
    private IEnumerator delay_Kamejoko1(float times)
    {
        yield return new WaitForSeconds(times);
        _skill_kamejoko_1.SetActive(true);
    }
    private IEnumerator attackkamejoko(float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame)
        {
            // The first beam part is swapped for the damaging part.
            _skill_kamejoko_1_1.SetActive(false);
            _skill_kamejoko_2.SetActive(true);
            SkillKamejoko skill = _skill_kamejoko_2.GetComponent<SkillKamejoko>();
            skill.damage = LIST_INFO_SKILL[3].damage;
            CalculatorManaPerSkill(LIST_INFO_SKILL[3].mana);
        }
    }
    public void attack_kaioken()
    {
        if (checkAttack(LIST_INFO_SKILL[2].mana))
        {
            audioKaioken.SetActive(true);
            GameSave.isMove = false;
            animator.Play("kaioken");
            numSkillKaioKen++;
            // Cycles through indices 0, 1, 2. The skill fires at once rather than through a
            // delayed coroutine.
            numSkillKaioKen = (numSkillKaioKen < 3) ? numSkillKaioKen : 0;
            attackKaioken(list_skill_kaioken[numSkillKaioKen], 1);
        }
    }
    private void attackKaioken(GameObject obj, int target)
    {
        if (!GameSave.pauseGame)
        {
            obj.SetActive(true);
            Skill skill = obj.GetComponent<Skill>();
            skill.damage = LIST_INFO_SKILL[2].damage;
            skill.target = target;
            skill.objTarget = targetKaioken.transform;
            CalculatorManaPerSkill(LIST_INFO_SKILL[2].mana);
        }
    }
    // SKILL DRAGON 
    public void attack_dragon()
    {
        if (checkAttack(LIST_INFO_SKILL[4].mana))
        {
            audioDragon.SetActive(true);
            animator.Play("dragon");
            // The dragon spawns after `timeDelaySkill5`; damage and mana are applied only if the
            // game is not paused then.
            StartCoroutine(callDragon(timeDelaySkill5));
        }
    }
    private IEnumerator callDragon(float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame)
        {
            _skill_dragon.SetActive(true);
            Skill skill = _skill_dragon.GetComponent<Skill>();
            skill.damage = LIST_INFO_SKILL[4].damage;
            CalculatorManaPerSkill(LIST_INFO_SKILL[4].mana);
        }
    }
    //SSJ	
    //call Player SSJ
    public void attack_ssj()
    {
        // Timeline from this call: stats upgrade at 0.5 s; the power effect shows from 0.75 s to
        // 2.25 s; sprites swap at 1.25 s; `objEffectSSJ_0` hides at 1.5 s; the done effect shows
        // from 2.25 s to 3.75 s; `objProtect` hides at 4.0 s.
        objEffectSSJ_0.SetActive(true);
        audioSSJ.SetActive(true);
        animator.Play("ssj");
        StartCoroutine(enableSet(0.75f));
        StartCoroutine(delayAttackSSJ(0.5f));
        if (!objProtect.activeSelf)
        {
            objProtect.SetActive(true);
        }
    }
    private IEnumerator delayAttackSSJ(float times)
    {
        yield return new WaitForSeconds(times);
        // numSSJ rises by one per transform, here. The name and the sprite folder use the new
        // value: starting from 0, both use 1.
        numSSJ++;
        lvRecupMana++;
        // The name must be set before `readData`, which loads stats for this name.
        namePlayer = "SSJ" + numSSJ + GameSave.getVal();
        readData();
        hp = hp_Start;
        mana = mana_Start;
        // A value of 1 fills the bars fully, matching the restored hp and mana.
        update_hp_player(1);
        update_mana_player(1);
        StartCoroutine(delaySSJ(1f));
        // Loads the same folder number as namePlayer.
        Invoke("changeSprites", 0.75f);
    }
    void changeSprites()
    {
        // With numSSJ 1, sprites are loaded from "ChangeSSJ/ssj1".
        Sprite[] listSprites = Resources.LoadAll<Sprite>("ChangeSSJ/ssj" + numSSJ);
        for (int i = 0; i < listChangeSpites.Count; i++)
        {
            // A sprite is matched by name to `nameEquals`; an entry with no match keeps its
            // current sprite.
            Sprite spr = Array.Find<Sprite>(listSprites, delegate (Sprite item) { return item.name == listChangeSpites[i].nameEquals; });
            if (spr)
            {
                listChangeSpites[i]._ren.sprite = spr;
            }
        }
    }
    private IEnumerator enableSet(float times)
    {
        yield  return new WaitForSeconds(times);
        anim_power_ssj.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        anim_power_ssj.SetActive(false);
        obj_done_SSJ.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        obj_done_SSJ.SetActive(false);
    }
    private IEnumerator delaySSJ(float times)
    {
        yield return new WaitForSeconds(times);
        objEffectSSJ_0.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        // `objProtect` is hidden through a second coroutine with zero wait.
        StartCoroutine(delayDisableSSJ(0f));
    }
    private IEnumerator delayDisableSSJ(float times)
    {
        yield return new WaitForSeconds(times);
        objProtect.SetActive(false);
    }
    // Use green peace - Button
    public void use_peace_green()
    {
        StartCoroutine(runAudio(sourceHero, clip_an_dau_than, 0f));
        fxBuffManaHP.SetActive(true);
        hp = hp_Start;
        mana = mana_Start;
        update_hp_player(1);
        update_mana_player(1);
    }
    private IEnumerator attack(GameObject obj, int target, float times)
    {
        yield return new WaitForSeconds(times);
        if (!GameSave.pauseGame)
        {
            numSkillDefault++;
            // The pool index wraps after 14 back to 0, so `list_skill_default` needs at least
            // fifteen entries.
            numSkillDefault = (numSkillDefault < 15) ? numSkillDefault : 0;
            list_skill_default[numSkillDefault].SetActive(true);
            Skill skill = list_skill_default[numSkillDefault].GetComponent<Skill>();
            skill.damage = damageSkill;
            skill.target = target;
            CalculatorManaPerSkill(LIST_INFO_SKILL[0].mana);
        }
    }
    void CalculatorManaPerSkill(int _mana)
    {
        mana -= _mana;
        // Mana is floored at zero: 30 mana paying 50 leaves 0. The bar shows the remainder
        // relative to `mana_Start` through `GameSave.getPercent`.
        mana = (mana >= 0) ? mana : 0;
        if (tag == "Hero")
        {
            update_mana_player(GameSave.getPercent(mana, mana_Start));
        }
    }
    public void readData()
    {
        Player player = new Player();
        player.name = namePlayer;
        // hp, mana and damage come from this initialised `Player`, and the loaded values become
        // the new maxima.
        player.init();
        hp = player.hp;
        mana = player.mana;
        damageSkill = player.damage;
        hp_Start = hp;
        mana_Start = mana;

        // Integer division: mana 1000 gives a manaSkill of 100. Entry 0 then costs manaSkill / 2,
        // also integer, so 105 gives 52 before rounding.
        manaSkill = mana / 10;
        LIST_INFO_SKILL[0].damage = damageSkill;
        LIST_INFO_SKILL[0].mana = Mathf.RoundToInt(manaSkill / 2);

        // RoundToInt rounds halves to the even number, so base damage 25 gives 12 and 27 gives 14.
        // The value is also published to `GameSave.dameManySkill`.
        LIST_INFO_SKILL[1].damage = Mathf.RoundToInt(damageSkill * 0.5f);
        LIST_INFO_SKILL[1].mana = manaSkill;
        GameSave.dameManySkill = LIST_INFO_SKILL[1].damage;

        // From base damage 20: kaioken 140, kamehameha 100 and dragon 200, each costing manaSkill.
        LIST_INFO_SKILL[2].damage = damageSkill * 7;
        LIST_INFO_SKILL[2].mana = manaSkill;

        LIST_INFO_SKILL[3].damage = damageSkill * 5;
        LIST_INFO_SKILL[3].mana = manaSkill;

        LIST_INFO_SKILL[4].mana = manaSkill;
        LIST_INFO_SKILL[4].damage = damageSkill * 10;
    }
    //=======================================================

    private void update_mana_player(float percent)
    {
        // The bar tweens from its current fill to the target over 0.3 s.
        runFill_mana_player(imgManaPlayer.fillAmount, percent);
    }
    void runFill_mana_player(float _start, float _end)
    {
        // iTween calls "changemanaplayer" by name on each update, so that string must match the
        // method name.
        iTween.ValueTo(gameObject,
            iTween.Hash("from", _start,
            "to", _end,
            "time", 0.3f,
            "onupdatetarget", gameObject,
            "onupdate", "changemanaplayer",
            "easetype", iTween.EaseType.easeOutQuad));
    }
    private bool checkAttack(int _mana)
    {
        if (tag == "Hero")
        {
            return mana >= _mana;
        }
        else
        {
            // Non-Hero fighters are never blocked by mana.
            return true;
        }
    }
    void changemanaplayer(float _val)
    {
        imgManaPlayer.fillAmount = _val;
    }
    private void update_hp_player(float percent)
    {
        runFill_hp_player(imgHpPlayer.fillAmount, percent);
    }
    void runFill_hp_player(float _start, float _end)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", _start, "to", _end, "time", 0.3f, "onupdatetarget", gameObject, "onupdate", "changehpplayer", "easetype", iTween.EaseType.easeOutQuad));
    }
    void changehpplayer(float _val)
    {
        imgHpPlayer.fillAmount = _val;
    }
    private IEnumerator recuperateMana()
    {
        yield return new WaitForSeconds(timeRecupMana);
        // Mana is added, then capped: at level 0 with mana_Start 1000, 980 rises to 1025 and is
        // clamped to 1000.
        mana += 45 * (lvRecupMana + 1);
        mana = (mana <= mana_Start) ? mana : mana_Start;
        update_mana_player(GameSave.getPercent(mana, mana_Start));
        // Each tick schedules the next one, so one chain runs per enable; Unity stops it when the
        // object is deactivated.
        StartCoroutine(recuperateMana());
    }

    private void playerMovement()
    {
        // Movement happens when the first touch has just begun or exactly one touch is down, and
        // only for touches on the left half of the screen.
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.touchCount == 1)
        {
            Vector2 touchDeltaPosition = Input.GetTouch(0).position;
            Debug.Log("touch: " + touchDeltaPosition.x);
            if (touchDeltaPosition.x < Screen.width / 2)
            {
                targetMove = Camera.main.ScreenToWorldPoint(touchDeltaPosition);
                float step = speed * Time.deltaTime * 1.5f;
                // The step grows with distance, easing the approach: speed 2 and deltaTime 0.02
                // give 0.06, and at distance 5 the hero moves 0.3 units.
                step *= Vector3.Distance(transform.position, targetMove);
                transform.position = Vector3.MoveTowards(transform.position, targetMove, step);
                float z = (transform.position - Camera.main.transform.position).z;
                float xMin = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, z)).x;
                // The right limit is one eighth of the world x at the right viewport edge: an edge
                // at 8 gives a limit of 1.
                float xMax = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, z)).x / 8;
                float yMin = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, z)).y;
                float yMax = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, z)).y;
                var heroSize = _ren.GetComponent<Renderer>().bounds.size;
                // Bounds are inset by half the renderer size, so the whole sprite stays inside the
                // limits.
                this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x, xMin + heroSize.x / 2, xMax - heroSize.x / 2), Mathf.Clamp(this.transform.position.y, yMin + heroSize.y / 2, yMax - heroSize.y / 2), this.transform.position.z);
            }
        }
    }
    [Serializable]
    public class InfoSkill
    {
        public string nameSkill;
        public int damage;
        public int mana;
    }
}
