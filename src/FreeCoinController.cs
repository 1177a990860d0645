using UnityEngine;

public class FreeCoinController : MonoBehaviour
{
    public GameObject objLikFirst, objLikeBehind, objRateFirst, objRateBehind;

    private void OnEnable()
    {
    }

    public void LikePage()
    {
    }
    public void FeedBack()
    {
    }
}
