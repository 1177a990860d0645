/*
 * Holds a lock object and an id for other code; it has no behavior of its own.
 */
using UnityEngine;

public class UnlockHeroUI : MonoBehaviour {

    public GameObject objLock;
    public int id;
}
