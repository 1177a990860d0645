/*
 * Temporary shield: enabling sets enemy.isProtect, and after time seconds the coroutine clears the
 * flag and deactivates this object until it is enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// control skill để bảo vệ mình
/// </summary>
public class ControlSkill : MonoBehaviour {
    public Enemy enemy;
    public float time; 
    private void OnEnable()
    {
        enemy.isProtect = true;
        StartCoroutine(delay());
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(time);
        enemy.isProtect = false;
        this.gameObject.SetActive(false);
    }
}
