using System.Collections.Generic;
using UnityEngine;

public class TestResource : MonoBehaviour
{
    public List<Sprite> listSp;
    // Start is called before the first frame update
    void Start()
    {
        // Appends every sprite under Resources/ChangeSSJ, so sprites already in listSp stay and
        // duplicates are possible.
        Sprite[] _spLoadAll = Resources.LoadAll<Sprite>("ChangeSSJ");
        Debug.Log(_spLoadAll.Length);
        for(int i = 0; i < _spLoadAll.Length; i++)
        {
            listSp.Add(_spLoadAll[i]);
        }
    }
}
