/*
 * A reusable projectile that, when enabled, detaches from its parent, jitters its position and
 * flies along its own right axis while turning toward a random point near the enemy, or left of
 * the camera if there is none. It picks a new point after half a second or within 0.5 units, with
 * speed scaled to the distance. After timeAlive seconds it reparents and disables itself.
 */
using UnityEngine;

public class DragonFight : MonoBehaviour {
	public GameObject objTarget;
	public Vector3 target;
	public float speed;
	private Transform thisTrans;
	public Transform camTrans;
	private float flySpeed = 3;
	private bool isOut;
	
	public float timeAlive;
	public Transform _parent;
	private float timeToReachTarget = 0.5f;
	public GameObject objEffect;
	public TrailRenderer _trail;
	public SpriteRenderer _ren;
	void Start()
	{
		camTrans = GameController.instance._cam;
	}
	void OnEnable()
	{
		if(GameController.instance.enemy == null)
		{
			objTarget = GameController.instance.enemy1;
		}
		else
		{
			objTarget = GameController.instance.enemy;	
		}
		thisTrans = transform;
		thisTrans.SetParent(null);
		setNewPos();
		objEffect.SetActive(false);
		// The reset method is called by name; it deactivates the object, so OnEnable repeats this
		// setup on the next activation.
		Invoke("reset",timeAlive);
		
	}
	void setNewPos()
	{
		// Shifts x by -1.5 to 0.5 and y by -0.5 to 0.5, and sets z to 0.
		thisTrans.position = new Vector3(thisTrans.position.x + Random.Range(-1f,1f) - 0.5f,thisTrans.position.y + Random.Range(-0.5f,0.5f),0) ;
	}
	public void changMaterial(Material mat)
	{
		_trail.material = mat;
		_ren.sprite = ColorController.ins.listSpriteSkillNormal[GameSave.returnChildEnd()];
	}
	void reset()
	{
		thisTrans.SetParent(_parent);
		thisTrans.localPosition = new Vector2(3, 0);
		gameObject.SetActive(false);
	}
	void Update()
	{
		thisTrans.Translate(Vector3.right * speed * Time.deltaTime);
		LookAtPos();
		if(!isOut )
		{
			if (RangeToTarget() < 0.5f)
				FindTarget();
			else {
				timeToReachTarget -= Time.deltaTime;
				if (timeToReachTarget < 0f)
					FindTarget();
			}	
		}
	}

	void LookAtPos()
	{
		Vector3 vectorToTarget = new Vector3(target.x - thisTrans.position.x, target.y - thisTrans.position.y, 0);
		float ang = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
		Quaternion q = Quaternion.AngleAxis(ang, Vector3.forward);
		// Turning rate scales with speed, so farther targets also give sharper turns.
		thisTrans.rotation = Quaternion.Slerp(thisTrans.rotation, q, Time.deltaTime * speed);
	}
	void FindTarget ()
	{
        if(objTarget != null)
        {
            // Integer Random.Range excludes its maximum, so the y offset is a whole number from -3
            // to 2.
            target = new Vector3(objTarget.transform.position.x + Random.Range(-2.26f, 2.5f), objTarget.transform.position.y + Random.Range(-3, 3), 0);
        }
        else
        {
            target = new Vector3(camTrans.position.x -5 + Random.Range(-2.26f, 2.5f), camTrans.position.y + Random.Range(-3, 3), 0);
        }
		// For example, a target 6 units away gives a speed of 18.
		speed = flySpeed * RangeToTarget();
		timeToReachTarget = 0.5f;
	}
	float RangeToTarget()
	{
		Vector3 vectorToTarget = new Vector3(target.x - thisTrans.position.x, target.y - thisTrans.position.y, 0);
		return vectorToTarget.magnitude;
	}
	void MoveToTarget()
	{
		thisTrans.position = Vector3.MoveTowards(thisTrans.position,target,speed * Time.deltaTime);
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag.Equals("Enemy"))
		{
			if(!objEffect.activeSelf)
			objEffect.SetActive(true);
		}
	}
}
