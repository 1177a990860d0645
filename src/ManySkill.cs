/*
 * Projectile skill that detaches its holder and plays an impact effect when it touches an enemy.
 * OnEnable loads damage from GameSave, unparents its parent object so it stops following the
 * former parent, and enables the animator. An Enemy contact stops the animator and, through
 * delayPause and controlEffect, swaps child for effectEnd. 0.75 seconds after the hit, resetEffect
 * swaps them back, returns this object to its parent's origin, hides the trail and deactivates
 * this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManySkill : MonoBehaviour {
    /// <summary>
    /// level skill
    /// </summary>
    [SerializeField]
    public int levelSkill;
    /// <summary>
    /// object con
    /// </summary>
    public GameObject child;
    /// <summary>
    /// parent cua object con
    /// </summary>
    public GameObject effectEnd;
    /// <summary>
    /// parent cua object
    /// </summary>
    public Transform _parent;
    /// <summary>
    /// damage cua skillk
    /// </summary>
    public int damage;
    /// <summary>
    /// xem đã akm dc enemy hay chưa
    /// </summary>
    public bool isTrigger;
    /// <summary>
    /// hero
    /// </summary>
    public GameObject hero;
    /// <summary>
    /// luu vi tri de reset skill
    /// </summary>
    Vector2 savePos;
    public float scale;
    GameObject parent;
    Transform thisTrans;
    public float timeDelay;
    public Animator animator;
    public TrailRenderer _ren;
    private void OnEnable()
    {
        damage = GameSave.dameManySkill;
        thisTrans = transform;
        parent = thisTrans.parent.gameObject;
        // Unparenting happens on every enable, and resetEffect never reattaches the parent, so it
        // stays detached after this object is disabled.
        parent.transform.parent = null;
        animator.enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Tags are compared as exact strings; an Enemy hit also passes the next check, which sets
        // isTrigger a second time.
        if (coll.tag == "Enemy")
        {
            animator.enabled = false;
                isTrigger = true;
                StartCoroutine(delayPause());
        }
        // skillHero contacts only set isTrigger and start no effect.
        if (coll.tag == "skillHero" || coll.tag == "Enemy")
        {
            isTrigger = true;
        }
    }
    IEnumerator delayPause()
    {
        // A zero wait still defers controlEffect to a later frame instead of running it inside the
        // trigger callback.
        yield return new WaitForSeconds(0f);
        controlEffect();
    }
    /// <summary>
    /// điều khiển hiệu ứng
    /// </summary>
    public void controlEffect()
    {
        StartCoroutine(showEffect(0f));
        // Both coroutines start together, so the 0.75 second reset counts from the hit, not from
        // the end of showEffect.
        StartCoroutine(resetEffect(0.75f));
    }
    /// <summary>
    /// show hieu ung
    /// </summary>
    IEnumerator showEffect(float times)
    {
        yield return new WaitForSeconds(times);
        child.SetActive(false);
        effectEnd.gameObject.SetActive(true);
    }
    /// <summary>
    /// reset hieu ung
    /// </summary>
    IEnumerator resetEffect(float times)
    {
        yield return new WaitForSeconds(times);
        child.gameObject.SetActive(true);
        effectEnd.gameObject.SetActive(false);
        this.transform.localPosition = Vector2.zero;
        // A widthMultiplier of 0 hides the trail; nothing in this class sets it back, so the next
        // enable starts with it at zero unless other code changes it.
        _ren.widthMultiplier = 0;
        this.gameObject.SetActive(false);
    }
}
