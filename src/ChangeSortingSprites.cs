/*
 * Sets one sprite's sorting order from a level number: levels listed in listLevelDegreeLayer get
 * order2 and all others get order1.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeSortingSprites : MonoBehaviour {

    [SerializeField] SpriteRenderer _sprites;
    public int order1, order2;
    public List<int> listLevelDegreeLayer;

    public void changeLayer(int _level)
    {
        // The loop only repeats the same assignment, but with an empty list the body never runs
        // and the order is left as it was.
        for(int i = 0; i < listLevelDegreeLayer.Count; i++)
        {
            if (checkHaveSprites(_level))
            {
                _sprites.sortingOrder = order2;
            }
            else
            {
                _sprites.sortingOrder = order1;
            }
        }
    }

    bool checkHaveSprites(int _level)
    {
        for(int i = 0; i < listLevelDegreeLayer.Count; i++)
        {
            if (listLevelDegreeLayer[i].Equals(_level))
            {
                return true;
            }
        }
        return false;
    }
}
