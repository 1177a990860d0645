/*
 * Holds a sprite renderer and a name string for other code; it has no behavior of its own.
 */
using UnityEngine;

public class ChangeSprites : MonoBehaviour {

    public SpriteRenderer _ren;
    public string nameEquals;
}
