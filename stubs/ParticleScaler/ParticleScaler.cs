// Stand-in for the ParticleScaler plugin script (scales a particle effect; there are no particles
// here): it only keeps the flags the game sets, and reset() clears them.
using UnityEngine;

public class ParticleScaler : MonoBehaviour
{
    public bool isScale0;
    public bool startScale;

    public void reset()
    {
        isScale0 = false;
        startScale = false;
    }
}
