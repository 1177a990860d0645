/*
 * Event arguments that carry one Unity RaycastHit in the public Hit field.
 */
using System;
using UnityEngine;

public class CollisionInfo : EventArgs
{
    public RaycastHit Hit;
}
