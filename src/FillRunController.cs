/*
 * Drains imgFill from fillStart down to fillEnd at 0.1 per second, then deactivates its object.
 * For example, going from 1 to 0.5 takes 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillRunController : MonoBehaviour
{


    public Image imgFill;
    public float fillStart, fillEnd;
    private bool runSlide;

    private void OnEnable()
    {
        runSlide = true;
    }
    private void Update()
    {
        if (runSlide)
        {
            fillStart -= Time.deltaTime / 10;
            fillStart = fillStart >= fillEnd ? fillStart : fillEnd;
            imgFill.fillAmount = fillStart;
            if (fillStart == fillEnd)
            {
                gameObject.SetActive(false);
            }
        }
    }


}
