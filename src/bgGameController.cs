/*
 * Each time it is enabled, picks one of four background sprite sets and assigns sprites to its
 * Background parts by their id.
 */
using UnityEngine;
using System.Collections.Generic;

public class bgGameController : MonoBehaviour {

    int lv;
	public List<Sprite> listBg1,listBg2,listBg3,listBg4;

    public static bgGameController ins;
	public List<Background> listBg;

	List<Sprite> list;

	void Awake(){
        ins = this;
	}
    
    public void returnScale(){
        // The Animator is switched off first so that it does not overwrite the fixed scale and
        // position set next.
        GetComponent<Animator>().enabled = false;
        transform.localScale = new Vector2(1.75f, 1.75f);
        transform.localPosition = new Vector2(-3f, 0);
        
    }

    void OnEnable(){

		getSprites ();

	}
		
    void getSprites(){
    //lay lv tu trong file save
		GameSave.addNumMap(1);
		// The map counter is raised before it is read, so the set follows the new count: a count
		// of 5 gives 5 % 4 = 1, which selects listBg2.
		int lv = GameSave.returnNumMap ();

		switch (lv % 4) {
		case 0:
			list = listBg1;
			break;
		case 1:
			list = listBg2;
			break;
		case 2:
			list = listBg3;
			break;
		case 3:
			list = listBg4;
			break;
		}

		//Change BACK GROUND

		for (int i = 0; i < listBg.Count; i++) {
			listBg [i]._ren.sprite = list [listBg [i].id];
		}

    }

	string getNameMap(){
		if (lv == 1 || lv == 2 || lv % 4 == 0) {
			return "SPECIAL";
		} else {
			return "NORMAL";
		}
	}
}
