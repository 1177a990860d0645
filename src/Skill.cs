/*
 * A pooled hero projectile whose whole life runs between OnEnable and resetEffect. Enabling it can
 * detach it from its parent, scales it, plays its sounds and arms a fallback end after timeAlive.
 * It then flies at once, or after timeDelay when isDelay is set. FixedUpdate either drives it
 * sideways with speed times target or moves it toward objTarget. Hits against enemies, reflected
 * skills and enemy skills are settled by comparing levelSkill, and each skill that loses calls
 * controlEffect. controlEffect stops the skill and shows its end effect, and resetEffect runs 1 s
 * later to put everything back and deactivate the object for its next use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill : MonoBehaviour {
	[SerializeField]
	public int levelSkill;
	public int damage;
	Rigidbody2D rigid2D;
	public float scaleParent, speed, timeAlive;
	public int target;
	public Transform _parent;
	public Transform thisTransform;

	public bool isRotateWhenMoveWithTarget;
	public bool isNullParentStart;
	public GameObject child, effectEnd;
	bool isTrigger;
	public float yReset, zReset;
	public bool isActive;
	public bool isDelay;
	public float timeDelay;
	public GameObject objDisable;
	public float timeDisable;

	CircleCollider2D circle2D;

	public bool isKaioKen;
	public GameObject objEffectKaioKen;
	public bool isMoveWithTarget;
	public Transform objTarget;

	[Header ("=============")]
	public bool isReturn;

	public SpriteRenderer _sp;
	float speedSave;
	bool isConfigTime;

	public AudioSource _souce;
	public AudioClip clipNormal;
	public AudioClip clipWind;

	public RotationThis roThis;

	/// <summary>
	/// newColor tints a skill reflected by Armor, and resetEffect restores oldColor when it undoes
	/// the reflection.
	/// </summary>
	Color32 newColor = new Color32 (233, 0, 0, 255);
	Color32 oldColor = new Color32 (255, 255, 255, 255);
	public List<GameObject> listChild;
	public TrailRenderer mateTrail;

	void OnEnable () {
		isActive = false;
		// target is the sign of the horizontal velocity in FixedUpdate: 1 on every enable, and -1
		// once Armor reflects the skill.
		target = 1;

		if (_souce != null) {
			StartCoroutine (runAudio (0, clipNormal));
			// Both coroutines use the same AudioSource, so for level 1 the wind clip replaces the
			// normal clip after 0.3 s.
			if (levelSkill == 1) {
				StartCoroutine (runAudio (0.3f, clipWind));
			}
		}

		isTrigger = false;
		// speedSave is taken before configGame adds its bonus, so resetEffect brings back the base
		// speed. For example, speed 20 is saved as 20, flies at 30 and is reset to 20.
		speedSave = speed;

		if (isNullParentStart) {
			transform.parent = null;
		}
		thisTransform.localScale = new Vector2 (scaleParent, scaleParent);
		// Fallback end of life; destroy only resets if the object is still active. A throw that
		// ended early leaves its own call pending, so it is cancelled first.
		CancelInvoke ("destroy");
		Invoke ("destroy", timeAlive);
		thisTransform = transform;
		rigid2D = GetComponent<Rigidbody2D> ();
		circle2D = GetComponent<CircleCollider2D> ();
		circle2D.enabled = true;

		// While isDelay is set, FixedUpdate sets no velocity and isActive stays false, so clashes
		// with enemy skills are ignored until delayAttack ends.
		if (isDelay) {
			StartCoroutine (delayAttack ());
		} else {
			isActive = true;
		}
		if (objDisable != null)
			StartCoroutine (delayDisableGO (objDisable));

		if (isRotate () && roThis != null) {
			roThis.enabled = true;
		}
		thisTransform.Rotate (Vector3.zero);

		configGame ();
	}

	/// <summary>
	/// Scales only skills with a start delay: timeDelay and timeAlive once, at the first enable,
	/// so they don't compound across reuses; speed gains 10 each time and resetEffect takes it back.
	/// </summary>
	void configGame () {
		if (timeDelay > 0f) {
			if (!isConfigTime) {
				isConfigTime = true;
				timeDelay *= GameSave.config_timeControl_enemy;
				timeAlive *= GameSave.config_timeControl_enemy;
			}
			speed += 10;
		}
	}

	IEnumerator runAudio (float times, AudioClip _clip) {
		yield return new WaitForSeconds (times);
		if (GameSave.isSoundON) {
			_souce.clip = _clip;
			_souce.Play ();
		}
	}

	/// <summary>
	/// In straight flight the velocity is (speed * target, 0), so speed 30 on a reflected skill
	/// gives (-30, 0). In homing mode the skill moves 0.35 units per physics step, and within 3
	/// units it drops back to straight flight on the next step.
	/// </summary>
	void FixedUpdate () {
		if (!isMoveWithTarget) {
			if (!isDelay) {
				rigid2D.velocity = new Vector2 (speed * target, 0);
			}
		} else {
			if (isRotateWhenMoveWithTarget) {
				Vector3 dir = objTarget.position - transform.position;
				child.transform.rotation = Quaternion.LookRotation (dir);
			}

			thisTransform.position = Vector3.MoveTowards (thisTransform.position, objTarget.position, 0.35f);
			float distance = Vector2.Distance (thisTransform.position, objTarget.position);
			if (distance <= 3f) {
				isMoveWithTarget = false;
			}
		}
	}
	IEnumerator delayDisableGO (GameObject obj) {
		yield return new WaitForSeconds (timeDisable);
		obj.SetActive (false);
	}

	/// <summary>
	/// timeDelay has already been scaled by configGame at this point. Kaioken skills switch to
	/// homing here rather than in OnEnable.
	/// </summary>
	IEnumerator delayAttack () {
		yield return new WaitForSeconds (timeDelay);
		isDelay = false;
		isActive = true;
		if (isKaioKen) {
			isMoveWithTarget = true;
			GameSave.isMove = true;
		}
	}
	/// <summary>
	/// The checks run in order, and the Armor, Enemy and equal or winning clash branches return at
	/// once. A reflection only changes the tag, colour and direction, and it plays no effect.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.tag.Equals ("Armor") && levelSkill == 1) {
			gameObject.tag = "skill_return";
			isReturn = true;
			_sp.color = newColor;
			target = -1;
			return;
		}
		if (coll.tag == "Enemy") {
			isTrigger = true;
			child.SetActive (false);
			circle2D.enabled = false;
			controlEffect ();
			return;
		}
		// In a clash with a reflected skill, the higher level ends only the other skill and equal
		// levels end both. A lower level leaves this skill flying.
		if (coll.tag.Equals ("skill_return")) {
			isTrigger = true;
			Skill sk = coll.GetComponent<Skill> ();
			if (levelSkill > sk.levelSkill) {
				sk.controlEffect ();
				return;
			} else if (levelSkill == sk.levelSkill) {
				circle2D.enabled = false;
				controlEffect ();
				sk.controlEffect ();
				return;
			}
		}
		// This clash counts only when both skills are active and the enemy skill is not named
		// BeamFire. A lower level ends only this skill, which is why that branch does not return.
		if (coll.tag == "skill_enemy") {
			SkillEnemy sk = coll.GetComponent<SkillEnemy> ();
			if (sk.isActive && isActive && !sk.gameObject.name.Equals ("BeamFire")) {
				isTrigger = true;
				if (levelSkill > sk.levelSkill) {
					sk.controlEffect ();
					return;
				} else if (levelSkill == sk.levelSkill) {
					circle2D.enabled = false;
					sk.controlEffect ();
					controlEffect ();
					return;
				} else if (levelSkill < sk.levelSkill) {
					circle2D.enabled = false;
					controlEffect ();
				}
			}
		}
		if (coll.name == "_target_kaioken" && name.Equals ("_skill_kaioken") && levelSkill == 3) {
			controlEffect ();
			circle2D.enabled = false;
		}
	}

	/// <summary>
	/// Setting speed to 0 is enough to stop straight flight, because FixedUpdate rebuilds the
	/// velocity from speed every step.
	/// </summary>
	public void controlEffect () {
		if (roThis != null)
			roThis.enabled = false;
		speed = 0;
		StartCoroutine (showEffect (0f));
		StartCoroutine (resetEffect (1f));
	}
	IEnumerator showEffect (float times) {
		yield return new WaitForSeconds (times);
		if (effectEnd != null)
			effectEnd.SetActive (true);
		child.SetActive (false);
	}
	/// <summary>
	/// The listChild entries are hidden only when effectEnd is set, because getSprites takes
	/// effectEnd from that list. The skill returns to _parent at (0, yReset, zReset). A skill with
	/// a start delay is set up to wait again on its next enable, and a reflected skill gets back
	/// its hero tag, direction and colour.
	/// </summary>
	IEnumerator resetEffect (float times) {
		yield return new WaitForSeconds (times);
		child.SetActive (true);
		if (effectEnd != null) {
			for (int i = 0; i < listChild.Count; i++) {
				listChild [i].SetActive (false);
			}
		}

		transform.SetParent (_parent);
		transform.localPosition = new Vector3 (0, yReset, zReset);
		circle2D.enabled = true;
		speed = speedSave;
		isActive = false;
		if (timeDelay > 0f) {
			if (objDisable != null)
				objDisable.SetActive (true);
			isDelay = true;
		}
		if (isReturn) {
			tag = "skill_hero";
			target = 1;
			isReturn = false;
			_sp.color = oldColor;
		}
		gameObject.SetActive (false);
	}

	void destroy () {
		if (gameObject.activeSelf)
			StartCoroutine (resetEffect (0f));
	}

	/// <summary>
	/// effectEnd and the trail material use the same GameSave.returnChildEnd() index. So listChild
	/// and ColorController.ins.listMaterial both need an entry at that index.
	/// </summary>
	public void getSprites (Sprite _sprite) {
		_sp.sprite = _sprite;
		if (roThis != null)
			roThis.enabled = isRotate ();

		if (!isRotate ())
			transform.rotation = Quaternion.identity;

		effectEnd = listChild [GameSave.returnChildEnd ()];
		mateTrail.material = ColorController.ins.listMaterial [GameSave.returnChildEnd ()];
	}

	/// <summary>
	/// Returns false only when GameSave.numSSJ is 15, 16 or 17, and true for every other value.
	/// </summary>
	bool isRotate () {
		if (GameSave.numSSJ == 15 || GameSave.numSSJ == 16 || GameSave.numSSJ == 17) {
			return false;
		}
		return true;
	}
}
