/*
 * Widens a trail from zero each time it is enabled, growing 10 units per second until the width
 * multiplier reaches 6, which takes about 0.6 seconds.
 */
using UnityEngine;

public class setWidthTrail : MonoBehaviour {

    public TrailRenderer _ren;
    float width;
    public bool useCurve = true;

    void OnEnable()
    {
        width = 0;
        _ren.widthMultiplier = width;
    }

	// Update is called once per frame
	void Update () {
        if (_ren.widthMultiplier < 6)
        {
            width += Time.deltaTime * 10f;
            _ren.widthMultiplier = width;
        }
    }
}
