/*
 * A skill effect that detaches from its parent on enable and starts half a unit left of
 * _pointSkill. It stops its animator after 0.75 seconds and returns to its parent after 2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class many_skill_parent : MonoBehaviour
{
    public GameObject _pointSkill;
    public GameObject _parent;
    public Animator animator;
    public List<TrailRenderer> lstTrail;
    private void OnEnable()
    {
        // Detaching keeps the effect from moving with the parent while it plays.
        transform.parent = null;
        transform.position = new Vector2(_pointSkill.transform.position.x - 0.5f, _pointSkill.transform.position.y);
        Invoke("disableAnim", 0.75f);
        Invoke("reset", 2f);
    }
    private void disableAnim()
    {
        animator.enabled = false;
    }
    void reset()
    {
        transform.SetParent(_parent.transform);
        transform.localPosition = Vector2.zero;
        gameObject.SetActive(false);
        // The animator is turned back on after deactivation, so the next enable plays the
        // animation again.
        animator.enabled = true;
    }

    public void changMaterial(Material mat)
    {
        for(int i=0;i< lstTrail.Count; i++)
        {
            lstTrail[i].material = mat;
        }
    }
}
