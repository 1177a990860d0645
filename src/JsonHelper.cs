/*
 * Wraps a list in a serializable object with an arr field, because Unity's JsonUtility cannot use
 * a bare list as the top-level value. JSON read or written here therefore has the shape {"arr":
 * [...]}.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class JsonHelper
{
    public static List<T> FromJson<T>(string json)
    {
       Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
       
       return wrapper.arr;
    }

    public static string ToJson<T>(List<T> array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        
        wrapper.arr = array;        
        return JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(List<T> array, bool prettyPrint) {
        Wrapper<T> wrapper = new Wrapper<T> ();        
        wrapper.arr = array;
        return JsonUtility.ToJson (wrapper, prettyPrint);
    }

    [Serializable]
    private class Wrapper<T>
    {
       /// <summary>
       /// This field name is the JSON key that both reading and writing depend on.
       /// </summary>
       public List<T> arr;
    }
}
