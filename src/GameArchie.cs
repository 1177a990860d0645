/*
 * Keeps one progress record: a type, a display name, a key code, a target count, a reward string
 * and an EXP reward, plus a done count read from PlayerPrefs under the code key. The helpers
 * compare done with amountMustDone to give a capped "x/y" text, a reached flag and a fill
 * fraction. saveData writes the whole object as LitJson JSON under that same code key.
 */
using UnityEngine;

public class GameArchie {

	public GameArchie () {
		
	}

    public GameArchie (string code) {
		this.code = code;
    }

	/*
	 * "type": "Record",
		"nameENG": "2.Berserker",
		"code": "berserker_2",
		"amountMustDone": 60,
		"rewardGoldDiamond": "25_GOLD",
		"rewardEXP": 25 
	 */
    public GameArchie (string _type, string _nameENG, string _code, int _amountMustDone, 
	                   string _rewardGoldDiamond, int _rewardExp) {
		type = _type;
		nameENG = _nameENG;
		code = _code;
		amountMustDone = _amountMustDone;
		rewardGoldDiamond = _rewardGoldDiamond;
		rewardExp = _rewardExp;
		// This runs after code is assigned because getDone uses code as its PlayerPrefs key.
		getDone ();
	}

	public string type {
		get; 
		set;
	}

	public string nameENG {
		get;
		set;
	}

	public string code {
		get; 
		set;
	}

	public int amountMustDone {
		get; 
		set;
	}

	public int done {
		get;
		set;
	}


    public string rewardGoldDiamond {
		get;
        set;
    }

	public int rewardExp {
		get;
		set;
	}


	public string getCode () {
		return code;
	}

	public string getType () {
		return type;
	}

	public void getDone () {
		done = PlayerPrefs.GetInt (code);
	}

	public bool getMaxPercent () {
		if (done >= amountMustDone) {
			return true;
		}
		return false;
	}

	public string getPercent () {
		if (done < amountMustDone)
			return done + "/" + amountMustDone;
		// Caps the text at the target, e.g. done 75 with amountMustDone 60 gives "60/60", while
		// done 10 gives "10/60".
		return amountMustDone + "/" + amountMustDone;
	}

    public string resetPercent () {
        done = 0;
        Debug.Log("amout: " + amountMustDone);
        saveData();
        return done + "/" + amountMustDone;
    }

	public float getFIll () {
        // The float cast makes this real division, e.g. 15 of 60 gives 0.25; it is not clamped, so
        // done above the target gives more than 1.
        return ((float)done / amountMustDone);
	}

	public void saveData() {
		string jsonstr = LitJson.JsonMapper.ToJson(this);
		PlayerPrefs.SetString(code, jsonstr);
	}

	public string getName() {
		return nameENG;
	}
		
	public string getRewardGoldDiamond () {
        // With "25_GOLD" this returns "25"; a value with no underscore comes back whole.
        string[] arr_temp = rewardGoldDiamond.Split('_');
        return  arr_temp[0];
	}

	public int getRewardExp () {
		return rewardExp;
	}
}
