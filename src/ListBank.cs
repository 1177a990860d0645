using UnityEngine;
using UnityEngine.UI;

public class ListBank : MonoBehaviour
{
    public static ListBank Instance; // message to listbox when update new content                                    
    /// <summary>
    /// Level numbers 1 to 20. ListBox parses these and uses value-1 to index sprite lists.
    /// </summary>
    private int[] contents = {	1,2,3,4,5,6,7,8,9,10,
								11,12,13,14,15,16,17,18,19,20
							};

    private void Awake()
    {
        Instance = this; // friendship with listbox who needs this content         
    }

    public string getListContent(int index)
    {
       	try {
	  		return contents[index].ToString();
		}
		catch(System.Exception) {
         return "20";
		}
    }

    public int getListLength()
    {
        return contents.Length;
    }
}
