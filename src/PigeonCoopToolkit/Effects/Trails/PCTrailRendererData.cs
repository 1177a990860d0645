/*
 * Serializable bundle of trail settings, so Unity can store and edit it inside a component:
 * material, lifetime, size and color curves, texture tiling and an optional forward direction
 * override.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    [System.Serializable]
    public class PCTrailRendererData
    {
        public Material TrailMaterial;
        
        public float Lifetime = 1.0f;
        
        public AnimationCurve SizeOverLife = new AnimationCurve();
        
        public bool StretchSizeToFit;

        public Gradient ColorOverLife;
        
        public bool StretchColorToFit;

        public float MaterialTileLength;

        public bool UseForwardOverride;
        
        public Vector3 ForwardOverride;

        public bool ForwardOverrideRelative;
    }
}
