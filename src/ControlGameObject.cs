/*
 * Turns on every object in listEnable a short moment after this component is enabled, and does so
 * again on every later enable.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// tiến hành điều khiểm gameobject
/// </summary>
public class ControlGameObject : MonoBehaviour {
    /// <summary>
    /// danh sách để active gameobject
    /// </summary>
    public List<GameObject> listEnable;

    private void OnEnable()
    {
        // Invoke finds control by its name string, so renaming control silently stops it; objects
        // that are already active simply stay active.
        Invoke( "control",0.15f);
    }
    /// <summary>
    /// thực hiện enable các gameobject từ đầu
    /// </summary>
    void control()
    {
        for (int i = 0; i < listEnable.Count; i++)
        {
            listEnable[i].gameObject.SetActive(true);
        }
    }
}
