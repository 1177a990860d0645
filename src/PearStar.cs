/*
 * A collectible star that drifts left at `speed` through its Rigidbody2D and shows the sprite
 * chosen by `GameSave.numPearlStar`. When a collider tagged "Hero" enters it, the star disables
 * its collider and plays "scale0". After 0.25 s it flies to `target`, refreshes the dragon mask
 * with `GameSave.getPercentBall()`, then returns to local origin and deactivates through `reset`.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PearStar : MonoBehaviour
{
    public int id;
    public List<Sprite> listSpites;
    private SpriteRenderer _ren;
    public GameObject target;
    public bool isMove;
    public float speed;
    private Rigidbody2D rigid2D;
    private Animator animator;
    private CircleCollider2D circle2D;
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        circle2D = GetComponent<CircleCollider2D>();
        animator = GetComponent<Animator>();
        // OnEnable runs before Start, so `_ren` is already fetched when this repeats the sprite
        // pick.
        _ren.sprite = listSpites[id - 1];
    }
    void OnEnable()
    {
        // The sprite index equals `GameSave.numPearlStar`: with numPearlStar 2, id becomes 3 and
        // `listSpites[2]` is shown.
        id = GameSave.numPearlStar + 1;
        _ren = GetComponent<SpriteRenderer>();
        _ren.sprite = listSpites[id - 1];
        // An uncollected star resets itself six seconds after this enable.
        CancelInvoke("destroy");
        Invoke("destroy", 6);
    }
    void Update()
    {
        if (isMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 1.75f);
            float distance = Vector2.Distance(transform.position, target.transform.position);
            if (distance <= 0)
            {
                isMove = false;
                GUIINGAME.ins.update_mask_dragon(GameSave.getPercentBall());
                // The collider is re-enabled so the star can be collected again the next time it
                // is enabled.
                circle2D.enabled = true;
                reset();
            }
        }
        else
        {
            rigid2D.velocity = new Vector2(-speed, 0);
        }
    }
    void destroy()
    {
        // A star being collected has its collider disabled, so the timeout leaves it to finish its
        // flight.
        if (gameObject.activeSelf && circle2D.enabled)
        {
            reset();
        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Hero")
        {
            StartCoroutine(delay());
            _ren.sortingLayerName = "Default";
            animator.Play("scale0");
            circle2D.enabled = false;
        }
    }
    private IEnumerator delay()
    {
        yield return new WaitForSeconds(0.25f);
        isMove = true;
        yield return new WaitForSeconds(0.15f);
        _ren.sortingLayerName = "first";
    }
    public void reset()
    {
        transform.localPosition = Vector2.zero;
        isMove = false;
        gameObject.SetActive(false);
    }
}
