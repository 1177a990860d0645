/*
 * A moving pickup that, when enabled, can draw a random bonus id and show the matching sprite or
 * gold child. It drifts left every frame at speed and hides itself after three seconds. The draw
 * reads and updates the shared BonusController's val1 so that armor is not drawn twice in a row.
 * reset puts the object back at the origin and undoes the child activation, so the same object can
 * be enabled again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bonus : MonoBehaviour {

	public int id;
	SpriteRenderer _ren;
	public float speed;
	public Sprite sp_peace_green;
	public Sprite sp_peace_blue;
	public Sprite sp_peace_red;
	public Sprite sp_armor;
	public Sprite sp_gold;
	Rigidbody2D rigid2D;
	public GameObject gold;
	public BonusController _controller;
	public bool isRandom;
	public List<GameObject> listChild;
	private void OnEnable()
	{		
		rigid2D = GetComponent <Rigidbody2D>();
		if(isRandom)
		{
			getRandomId();
			_ren = GetComponent <SpriteRenderer>();
			_ren.sprite = getSprites(id);
			for(int i=0;i<listChild.Count;i++)
			{
				// Children are matched by parsing their names as integers, so each child name must
				// be a number; the one equal to id is shown.
				if(int.Parse(listChild[i].name)==id)
				{
					listChild[i].SetActive(true);
				}
			}
		}
		// Deactivation is scheduled by method name, so the method called destroy must keep that
		// name.
		Invoke("destroy", 3);
	}

	void getRandomId()
	{
		if(_controller.val1 == 0)
		{
			id = GameSave.BonusDefine.randomItem();
			_controller.val1 = id;
		}
		else
		{
			id = GameSave.BonusDefine.randomItem();
			// Only an armor draw that repeats an armor draw is retried; any other repeat is
			// accepted and stored in val1.
			if(id == _controller.val1 && id == GameSave.BonusDefine.bonusArmor())
			{
				getRandomId();
			}
			else{
				_controller.val1 = id;
			}
		}
	}

	void destroy()
	{
		if(gameObject.activeSelf)
			reset();
	}

	void Update()
	{
		rigid2D.velocity = new Vector2(-speed,0);
	}	
	public void reset()
    	{
		
        transform.localPosition = Vector2.zero;
		gameObject.SetActive(false);

		if(isRandom)
		{
			_ren.enabled = true;
			// Relies on listChild being ordered so that the child for id n sits at index n-1.
			listChild[id-1].SetActive(false);
		}
	}

	Sprite getSprites(int _id)
	{
		switch (_id)
		{
			case 1:
				return sp_peace_green;
			case 2:
				return sp_peace_blue;
			case 3:
				return sp_peace_red;
			case 4:
				return sp_armor;
			case 5:
				// Id 5 has no sprite: it hides the renderer, shows the gold object and falls
				// through to return null, and reset turns the renderer back on.
				_ren.enabled = false;
				gold.SetActive(true);
				break;
		}
		return null;
	}
}
