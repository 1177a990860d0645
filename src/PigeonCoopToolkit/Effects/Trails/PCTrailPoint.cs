/*
 * Holds one point of a trail: its position, forward direction and index. It also tracks how long
 * the point has been alive, which grows by each Update's deltaTime, and a distance from the trail
 * start that callers set and read.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class PCTrailPoint
    {
        public Vector3 Forward;
        public Vector3 Position;
        public int PointNumber;

        private float _timeActive;
        private float _distance;
        
        public PCTrailPoint()
        {
            
        }

        public virtual void Update(float deltaTime)
        {
            _timeActive += deltaTime;
        }
        
        public float TimeActive()
        {
            return _timeActive;
        }
        
        public void SetDistanceFromStart(float distance)
        {
            _distance = distance;
        }
        
        public float GetDistanceFromStart()
        {
            return _distance;
        }
    }
}
