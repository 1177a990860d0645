/*
 * Moves this object each frame toward one of two fixed points, picked on enable by whether
 * SkillStork.ins.num is even or odd.
 */
using UnityEngine;

public class MovwWithObject : MonoBehaviour {
    public GameObject objTarget;
    public float speed;
    public Vector2 targetNull;
    public Vector2 targetNull2;
    public Transform _parent;  
    public Vector2 targetTotal;
    private void OnEnable()
    {
        if (SkillStork.ins.num % 2 == 0)
        {
            targetTotal = targetNull;
        }
        // In C#, a negative odd num gives remainder -1 and matches neither branch, so targetTotal
        // keeps its previous value.
        if (SkillStork.ins.num % 2 == 1)
        {
            targetTotal = targetNull2;
        }
    }

    private void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, targetTotal, speed);
    }
}
