/*
 * The enemy's beam, reached through ins, with the same cycle as SkillKamejoko but a single beam
 * part child2. On enable it detaches, shows child2, arms a timeAlive timeout and sets damage from
 * GameSave for levels 2 and 3. collision narrows the line, shrinks the scalers and hides child2
 * after 0.25 s, then resetEffect 1 s later returns it to (saveX, saveY) under _parent, disabled.
 * If no hit came the timeout resets at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillKamejokoEnemy : MonoBehaviour {
    public static SkillKamejokoEnemy ins;

    public int damage;
    Rigidbody2D rigid2D;
    public float speed;
    public float timeAlive;
    public int target;
    public Transform _parent;

    public GameObject enemy;

    public GameObject child;
    public GameObject effectEnd;

    public GameObject child2;

    public GameObject vongXoayHut;

    bool isTrigger;
    public bool isDelay;
    public float timeDelay;

    Vector2 savePos;

    public LineRenderer _line;

    bool endSkill;
    public List<ParticleScaler> listScaler;
    public MagicBeamScript magicBeam;

    public float saveX;
    public float saveY;

    public int levelSkill;

    private void Awake()
    {
        ins = this;
    }

    private void Update()
    {
        if (endSkill)
        {
            if (_line.widthMultiplier > 0f)
            {
                // Width drops 12 per second, so from 2.5 it reaches zero in about 0.21 s.
                _line.widthMultiplier -= Time.deltaTime * 12f;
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

        child2.SetActive(true);

        // A use that ended on a hit leaves its own call pending.
        CancelInvoke("destroy");
        Invoke("destroy", timeAlive);

        switch (levelSkill)
        {
            case 2:
                damage = GameSave.dame2Enemy;
                break;
            case 3:
                damage = GameSave.dame3Enemy;
                break;
        }

    }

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
        for (int i = 0; i < listScaler.Count; i++)
        {
            listScaler[i].isScale0 = true;
            listScaler[i].startScale = true;
        }
        yield return new WaitForSeconds(0.25f);
        child2.SetActive(false);
    }

    public IEnumerator resetEffect(float times)
    {
        yield return new WaitForSeconds(times);
        child.SetActive(true);
        child2.SetActive(false);
        effectEnd.SetActive(false);
        this.speed = 14;
        child.transform.localPosition = Vector2.zero;
        child.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        this.transform.SetParent(_parent);
        // Returns to a stored local offset rather than the parent's origin.
        this.transform.localPosition = new Vector2(saveX, saveY);
        // The lines below still run in this call, since nothing yields before the end.
        this.gameObject.SetActive(false);
        _line.widthMultiplier = 2.5f;
        for (int i = 0; i < listScaler.Count; i++)
        {
            listScaler[i].reset();
        }
        // Both line ends are collapsed to the origin until they are set again.
        _line.SetPosition(0, Vector2.zero);
        _line.SetPosition(1, Vector2.zero);
        vongXoayHut.SetActive(true);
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
