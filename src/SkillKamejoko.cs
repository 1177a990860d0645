/*
 * The hero's beam attack, reached through ins. On enable it detaches, shows the beam variant
 * chosen by GameSave.numAttackSSJ and arms a timeAlive timeout. collision, called by SkillEnemy,
 * starts the end effect: Update narrows the line, the particle scalers shrink and the variant
 * hides after 0.25 s. resetEffect then runs 1 s later, puts every part back at zero under _parent
 * and disables the object. The timeout runs the same reset at once when no hit came first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillKamejoko : MonoBehaviour {
    public static SkillKamejoko ins;

    public int damage;
    Rigidbody2D rigid2D;
    public float speed;
    public float timeAlive;
    public int target;
    public Transform _parent;

    public GameObject enemy;

    public GameObject child;
    public GameObject effectEnd;

    public List<GameObject> listChild2;

    public List<GameObject> vongXoayHut;

    bool isTrigger;
    public bool isDelay;
    public float timeDelay;

    Vector2 savePos;

    public LineRenderer _line;

    bool endSkill;
    public List<ParticleScaler> listScaler;

    public MagicBeamScript magicBeam;

    private void Awake()
    {
        ins = this;
    }

    private void Update()
    {
        if(endSkill)
        {
            // Width drops 30 per second, so from 6 it reaches zero in 0.2 s, and then the line
            // object is hidden.
            if(_line.widthMultiplier > 0f)
            {
                _line.widthMultiplier -= Time.deltaTime * 30f;
            }
            else
            {
                _line.gameObject.SetActive(false);
                endSkill = false;
            }
        }
    }

    void OnEnable()
    {
        transform.parent = null;
        isTrigger = false;

        // numAttackSSJ must be a valid index into listChild2 and vongXoayHut.
        listChild2[GameSave.numAttackSSJ].SetActive(true);

        // A use that ended on a hit leaves its own call pending.
        CancelInvoke("destroy");
        Invoke("destroy", timeAlive);

    }

    /// <summary>
    /// Called by SkillEnemy when an enemy shot hits the beam circle; isTrigger stops the timeout
    /// reset of this use.
    /// </summary>
    public void collision()
    {
        isTrigger = true;
        StartCoroutine(showEffect(0.0f));
        StartCoroutine(resetEffect(1f));
    }

    IEnumerator showEffect(float times)
    {
        yield return new WaitForSeconds(times);
        effectEnd.SetActive(true);
        endSkill = true;
        for(int i = 0; i < listScaler.Count; i++)
        {
            listScaler[i].isScale0 = true;
            listScaler[i].startScale = true;
        }
        // Waits 0.25 s before hiding the active variant.
        yield return new WaitForSeconds(0.25f);
        listChild2[GameSave.numAttackSSJ].SetActive(false);
    }

    public IEnumerator resetEffect(float times)
    {
        yield return new WaitForSeconds(times);
        child.SetActive(true);
        for (int i = 0; i < listChild2.Count; i++)
        {
            // Every variant is put back under _parent, not only the active one.
            listChild2[i].transform.SetParent(_parent);
            listChild2[i].transform.localPosition = Vector2.zero;
        }
        listChild2[GameSave.numAttackSSJ].SetActive(false);
        effectEnd.SetActive(false);
        this.speed = 14;
        child.transform.localPosition = Vector2.zero;
        child.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        this.transform.SetParent(_parent);
        this.transform.localPosition = Vector2.zero;
        // The statements after this still run, because nothing yields before the coroutine ends.
        this.gameObject.SetActive(false);
        // Full width is restored for the next use.
        _line.widthMultiplier = 6f;
        for (int i = 0; i < listScaler.Count; i++)
        {
            listScaler[i].reset();
        }
        // Shows again the part that goes with the active variant.
        vongXoayHut[GameSave.numAttackSSJ].SetActive(true);
        magicBeam.reset();
    }

    private void destroy()
    {
        if (!isTrigger && this.gameObject.activeSelf)
        {
            StartCoroutine(resetEffect(0f));
        }
    }
}
