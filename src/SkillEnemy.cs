/*
 * An enemy projectile kept in a pool under a parent. Enabling it sets damage from the skill level,
 * arms a lifetime timeout and starts the delay, child-swap and return coroutines its flags select;
 * Update then moves it each frame by straight velocity, fixed-angle velocity, homing toward the
 * hero or gravity. A hit on the hero, an End marker, the hero's beam circle or a target marker
 * goes through controlEffect, which stops it and calls resetEffect 0.5 s later. resetEffect
 * restores the speed, scale, parent and child visibility captured in OnEnable and normally
 * disables the object, so each enable starts a fresh use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillEnemy : MonoBehaviour {
    public string nameSkillEnemy;
    public Animator animator2D;
    /// <summary>
    /// Overwritten in OnEnable from GameSave for levels 1 to 3; any other level keeps the Inspector
    /// value, and spawners may set it again after enabling.
    /// </summary>
    public int damage;
    Rigidbody2D rigid2D;
    Collider2D circle2D;
    public float speed;
    /// <summary>
    /// Seconds until the lifetime timeout calls destroy; the delayed Skill_hatchiyack_3 case also
    /// uses it as its reset delay.
    /// </summary>
    public float timeAlive;
    /// <summary>
    /// Sign of straight horizontal flight: velocity x is speed * target, so 1 moves right and -1
    /// left. delayReturn sets 1 and resetEffect sets -1.
    /// </summary>
    public int target;
    /// <summary>
    /// Set on hero or End contact; it stops homing and makes destroy skip its reset, because
    /// controlEffect has already scheduled one.
    /// </summary>
    private bool isTrigger;
    public Transform _parent;
    Transform thisTransform;
    public GameObject child;
    public GameObject effectEnd;
    [SerializeField]
    public int levelSkill;

    [Header("===control===")]
    public bool isActive;
    /// <summary>
    /// While true Update applies no straight or homing movement; delayRun clears it, and
    /// resetEffect sets it again whenever timeDelay &gt; 0.
    /// </summary>
    public bool isDelay;
    public bool isReturn;
    public bool isScale0WhenDelay;
    public float timeDelay;
    /// <summary>
    /// Nonzero angle in degrees: flight follows Vector2.left rotated by it, e.g. 90 gives direction
    /// (0, -1), so speed 10 moves down at 10. Zero uses horizontal flight with target.
    /// </summary>
    public float targetRotate;
    public bool isMovetarGet;
    /// <summary>
    /// Distance per frame, not per second, because it goes into MoveTowards without Time.deltaTime.
    /// </summary>
    public float spedMoveTarget;
    public Transform objTarget;

    public bool isNotMove;
    public GameObject objDisable;
    /// <summary>
    /// Wait for delayChild, which swaps objDisable for child, and for checkSkill.
    /// </summary>
    public float timeDisable;
    public GameObject objEnable;
    public SkillEnemy dameobjEnable;

    [Header("===============")]
    public float timeEnable;

    public bool isNotNullParent;

    public bool isChildActiveWhenReset;
    public bool isHaveChildStart;
    public bool isresetNormal;
    public SkillJaNemBa skillJanemba;

    //savePos
    [Header("======savePos===")]
    public float speedRigid2D;
    public bool isSavePosStart;
    public bool isLookAtRotation;
    public Vector2 savePosition;
    AudioSource _source;

    float speedStart;
    float scaleSave;
    /// <summary>
    /// Scale shown after a delayed launch and after Port or Port2 contacts.
    /// </summary>
    public float scaleSaveNotParent;

    Vector2 newVelocity;

    [Header("==-===================")]
    public List<GameObject> listGOEnable;

    /// <summary>
    /// When set, resetEffect keeps the object active with child hidden, and OnEnable shows child
    /// again.
    /// </summary>
    public bool isNotActive;
    /// <summary>
    /// Motion comes from gravity: Update and resetEffect copy speedRigid2D into gravityScale.
    /// </summary>
    public bool isMoveWithRigid2D;

    public bool isResetStartGame;

    void OnEnable()
    {
        _source = GetComponent<AudioSource>();
        switch (levelSkill)
        {
            case 1:
                // Levels outside 1 to 3 match no case and leave damage unchanged.
                damage = GameSave.dame1Enemy;
                break;
            case 2:
                damage = GameSave.dame2Enemy;
                break;
            case 3:
                damage = GameSave.dame3Enemy;
                break;
        }

        // runAudio waits timeDelay, so the sound starts with a delayed launch.
        StartCoroutine(runAudio());

        isTrigger = false;

        // Lifetime fallback: if nothing is hit within timeAlive, destroy() returns the skill to
        // the pool. A use that ended early leaves its own call pending, so it is cancelled first.
        CancelInvoke("destroy");
        Invoke("destroy", timeAlive);
        rigid2D = GetComponent<Rigidbody2D>();
        circle2D = GetComponent<Collider2D>();
        // controlEffect and resetAll disable the collider; it must be on again to register hits.
        circle2D.enabled = true;
        thisTransform = transform;
        // Captured before any contact changes speed; resetEffect restores it.
        speedStart = speed;

        // Taken before the zero scale below is applied, so resetEffect restores the visible size
        // on both axes.
        scaleSave = thisTransform.localScale.x;

        // Read before the transform is detached, so it is the local offset under the pool parent.
        savePosition.x = thisTransform.localPosition.x;
        savePosition.y = thisTransform.localPosition.y;

        // Runs before the homing check, so this flag cancels isMovetarGet from the Inspector.
        if(isResetStartGame)
        {
            resetNormal();
        }

        if (animator2D != null)
        {
            animator2D.enabled = true;
        }
        if (isScale0WhenDelay)
        {
            thisTransform.localScale = Vector2.zero;
        }

        if (isMovetarGet)
        {
            objTarget = GameController.instance.hero.transform;

            // Points +x at the hero once; Atan2 of the offset gives the angle, e.g. 3 right and 3
            // up gives 45 degrees.
            Vector3 diff = objTarget.position - transform.position;
            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;

            this.thisTransform.rotation = Quaternion.Euler(0f, 0f, rot_z);

        }

        // With objDisable set the skill only goes live when delayChild swaps objDisable for child.
        if (objDisable != null)
        {
            StartCoroutine(delayChild(timeDisable));
        }
        else
        {
            isActive = true;
        }
        
        if(isNotActive)
        {
            child.SetActive(true);
        }

        if (isReturn)
        {
            StartCoroutine(delayReturn(1f));
        }

        if (isDelay)
        {
            StartCoroutine(delayRun(timeDelay));
            // This named skill shows its end effect at once and resets after timeAlive.
            if(nameSkillEnemy.Equals("Skill_hatchiyack_3"))
            {
                child.SetActive(false);
                effectEnd.SetActive(true);
                StartCoroutine(resetEffect(timeAlive));
            }
        }
        else
        {
            isActive = true;
            if (!isNotNullParent)
            {
                // Detached so the parent's movement no longer carries it.
                transform.parent = null;
            }
            StartCoroutine(checkSkill());
        }

        if (nameSkillEnemy.Equals("frieza") && levelSkill == 3)
        {
            child.transform.localScale = new Vector2(-1f, 1f);
        }
    }

    IEnumerator delayReturn(float times)
    {
        yield return new WaitForSeconds(times);
        target = 1;
        // A local copy hides the field, so the scale saved in OnEnable is untouched; e.g. 0.8
        // becomes (-0.8, 0.8), facing the new direction.
        float scaleSave = thisTransform.localScale.x;
        thisTransform.localScale = new Vector2(-scaleSave, scaleSave);
    }

    IEnumerator runAudio()
    {
        yield return new WaitForSeconds(timeDelay);
        if (_source != null && GameSave.isSoundON)
        {
            _source.Play();
        }
    }

    IEnumerator checkSkill()
    {
        yield return new WaitForSeconds(timeDisable);
        // Only level 3 of this skill acts: it swaps objDisable for objEnable and passes its damage
        // on.
        if(levelSkill == 3 && nameSkillEnemy == "hatchiyack")
        {
            objEnable.SetActive(true);
            objDisable.SetActive(false);
            dameobjEnable.damage = damage;
            isActive = true;
        }
    }

    IEnumerator delayChild(float times)
    {
        yield return new WaitForSeconds(times);
        child.SetActive(true);
        objDisable.SetActive(false);
        isActive = true;
    }

    IEnumerator delayRun(float times)
    {
        yield return new WaitForSeconds(times);
        isDelay = false;
        // Leaves the launcher, clears rotation and restores the visible scale when the delay ends.
        this.transform.parent = null;
        this.transform.rotation = Quaternion.Euler(Vector3.zero);
        isActive = true;
        if (isScale0WhenDelay)
        {
            thisTransform.localScale = new Vector2(scaleSaveNotParent, scaleSaveNotParent);
        }
    }

    void Update()
    {
        // One movement mode per frame, checked in order: no movement, gravity, homing, then
        // straight flight once the delay ends.
        if (!isNotMove)
        {
            if (!isMoveWithRigid2D)
            {
                if (!isMovetarGet)
                {
                    if (!isDelay)
                    {
                        if (targetRotate != 0)
                        {

                            Vector3 targetDir = Quaternion.Euler(0, 0, targetRotate) * Vector2.left;
                            thisTransform.rotation = Quaternion.Euler(0f, 0f, targetRotate);
                            // Velocity is set every frame, so a speed change from a port contact
                            // applies at once.
                            rigid2D.velocity = targetDir * speed;
                        }
                        else
                        {

                            // E.g. speed 10 and target -1 give (-10, 0).
                            rigid2D.velocity = new Vector2(speed * target, 0f);
                        }
                    }
                }
                else
                {
                    if (!isTrigger && !isDelay)
                    {
                        Vector3 diff = objTarget.position - transform.position;
                        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;

                        this.thisTransform.rotation = Quaternion.Euler(0f, 0f, rot_z);

                        thisTransform.position = Vector3.MoveTowards(thisTransform.position, objTarget.position, spedMoveTarget);
                    }
                }
            }
            else
            {
                rigid2D.gravityScale = speedRigid2D;
            }
        }
    }

    /// <summary>
    /// The checks are independent, so one contact can match more than one of them.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Hero" || coll.tag.Equals("End"))
        {
            if (!this.name.Equals("BeamFire"))
            {
                isTrigger = true;
                circle2D.enabled = false;
                // The collider goes off now; the stop and effect follow 0.01 s later.
                Invoke("controlEffect", 0.01f);
            }
        }
        if (coll.name.Equals("circle_kamejoko") && !this.name.Equals("BeamFire"))
        {
            // On level 3 the hero's beam also ends its own effect.
            if (levelSkill < 3)
            {
                controlEffect();
            }
            else
            {
                controlEffect();
                SkillKamejoko.ins.collision();
            }
        }
        if (coll.name.Equals("_target_skill3") && !this.name.Equals("BeamFire") && !this.name.Equals("SkillEnemy2_King"))
        {
            circle2D.enabled = false;
            controlEffect();
        }
        if (coll.tag.Equals("Port"))
        {

            thisTransform.localScale = Vector2.zero;
            // Hidden, then back after 0.1 s at scaleSaveNotParent + 0.3 with speed 28; e.g. 1.0
            // becomes 1.3.
            StartCoroutine(setScale(scaleSaveNotParent + 0.3f));
        }
        if (coll.tag.Equals("Port2"))
        {

            thisTransform.localScale = Vector2.zero;
            speed = 0;
            // Stopped and hidden, then back after 0.25 s at scaleSaveNotParent with speed 28.
            StartCoroutine(setScale2(scaleSaveNotParent, 0.25f));
        }

        if (coll.tag.Equals("Port3"))
        {
            {
                // Hidden and stopped; nothing here restores it before resetEffect.
                thisTransform.localScale = Vector2.zero;
                speed = 0;
            }
		}
    }

    public void resetNormal()
    {
        // runWithTarget turns homing back on.
        isMovetarGet = false;
        spedMoveTarget = 0;
        objTarget = null;
    }

    IEnumerator setScale(float scale)
    {
        yield return new WaitForSeconds(0.1f);
        thisTransform.localScale = new Vector2(scale, scale);
        speed = 28;
    }

    IEnumerator setScale2(float scale, float time)
    {
        yield return new WaitForSeconds(time);
        thisTransform.localScale = new Vector2(scale, scale);
        speed = 28;
    }

    public void controlEffect()
    {
        if (animator2D != null)
        {
            this.animator2D.enabled = false;
        }
        rigid2D.gravityScale = 0;
        circle2D.enabled = false;
        speed = 0;
        // Coroutines cannot start on an inactive GameObject, hence the check.
        if (this.gameObject.activeSelf)
        {
            StartCoroutine(showEffect(0f));
            StartCoroutine(resetEffect(0.5f));
        }
    }

    public void resetAll()
    {
        // Shorter teardown: no end effect, reset after 0.15 s.
        circle2D.enabled = false;
        speed = 0;
        StartCoroutine(resetEffect(0.15f));
    }

    IEnumerator showEffect(float times)
    {
        yield return new WaitForSeconds(times);
        child.SetActive(false);
        if (effectEnd != null)
        {
            effectEnd.SetActive(true);
        }
        
    }

    IEnumerator resetEffect(float times)
    {
        yield return new WaitForSeconds(times);
        // Returns the skill to its pooled state; speed, scale and parent come back to their
        // enable-time values.
        isActive = false;
        target = -1;
        if (effectEnd != null)
        {
            effectEnd.SetActive(false);
        }
        this.transform.SetParent(_parent);
        // This named skill keeps its position under _parent; the speed line further down restores
        // speed in every case.
        if (!this.name.Equals("Skill_hatchiyack_3"))
        {
            this.transform.localPosition = Vector3.zero;
            speed = speedStart;
        }
        isTrigger = false;
        circle2D.enabled = true;
        if (timeDelay > 0)
        {
            isDelay = true;
            child.SetActive(!isChildActiveWhenReset);
        }
        if (objDisable != null && isHaveChildStart)
        {
            child.SetActive(true);
            objDisable.SetActive(true);
        }
        if (objDisable != null && !isHaveChildStart)
        {
            child.SetActive(false);
            objDisable.SetActive(true);
        }

        if (isresetNormal)
        {
            child.SetActive(true);
        }
        if (isSavePosStart)
        {
            transform.localPosition = new Vector2(savePosition.x, savePosition.y);
        }
        if (listGOEnable.Count > 0)
        {
            for (int i = 0; i < listGOEnable.Count; i++)
            {
                listGOEnable[i].SetActive(true);
            }
        }
        speed = speedStart;
        // Both axes get the saved x scale, which also undoes the flip from delayReturn; z is kept.
        thisTransform.localScale = new Vector3(scaleSave, scaleSave, thisTransform.localScale.z);
        if(isMoveWithRigid2D)
        {
            rigid2D.gravityScale = speedRigid2D;
        }

        if (isResetStartGame)
        {
            resetNormal();
        }
        if (!isNotActive)
        {
            // Disabling ends the use; the next enable runs OnEnable again.
            gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            child.SetActive(false);
        }
    }

    void destroy()
    {
        // Skips the reset when a hit already scheduled one or the object is inactive.
        if (!isTrigger && gameObject.activeSelf)
        {
            StartCoroutine(resetEffect(0f));
        }
    }

    public void runWithTarget()
    {
        // Homing targets objTarget, which OnEnable assigns only when isMovetarGet is set at that
        // time.
        isMovetarGet = true;
        spedMoveTarget = 0.2f;
        circle2D.enabled = true;
    }

}
