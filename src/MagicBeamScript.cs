/*
 * Animates a beam from this object toward a target found by name in the scene. OnEnable picks the
 * hero or enemy target, pins the line's first point at this object's position and records the
 * target position as end. Each Update while isClick is true, beamStart and beamEnd are turned to
 * face each other, the line's second point follows beamEnd, and beamEnd moves toward end by speed
 * units. Other components halt the motion by clearing isClick, and reset returns both ends to
 * their local origins.
 */
using UnityEngine;
/// <summary>
/// script điều khiển movei skill
/// </summary>
public class MagicBeamScript : MonoBehaviour {
    private int currentBeam;
    /// <summary>
    /// start kamejoko
    /// </summary>
    public GameObject beamStart;
    /// <summary>
    /// end kamejoko
    /// </summary>
    public GameObject beamEnd;
    /// <summary>
    /// phần thân kamejoko
    /// </summary>
    public GameObject beam;
    private LineRenderer line;
    private Vector3 end2 = Vector3.zero;
    public float beamEndOffset = 1f;
    private Vector3 newVec = Vector3.zero;
    private Vector3 end = Vector3.zero;
    /// <summary>
    /// mục tiêu cần tiến đến để triển khai kame
    /// </summary>
    public GameObject cube;
    /// <summary>
    /// skill có di chuyển hay không
    /// </summary>
    public bool isClick;
    /// <summary>
    /// kiểm tra lúc bắt đầu init
    /// </summary>
    bool isCheck;
    /// <summary>
    /// skill này là của hero or enemy
    /// </summary>
    public bool isBeamHero;
    /// <summary>
    /// tốc độ di chuyển
    /// </summary>
    public float speed;
    private void OnEnable()
    {
        currentBeam = 0;
        beamStart.SetActive(true);
        beamEnd.SetActive(true);
        if (isBeamHero)
        {
            // GameObject.Find matches by name among active objects; if neither target is present,
            // cube is null and reading its position below throws.
            cube = GameObject.Find("_target_kamejoko");
        }
        else
        {
            cube = GameObject.Find("_target_kamejoko_Enemy");
        }
        // line must be fetched before ShootBeamInDir, which writes to it.
        line = beam.GetComponent<LineRenderer>();
        Vector3 dir = cube.transform.position - this.gameObject.transform.position;
        ShootBeamInDir(this.gameObject.transform.position, dir);

        // click thì di chuyển , or ko thì ko
        isClick = true;
        isCheck = false;
    }

    private void Update()
    {
        if (isClick)
        {
            // isCheck makes the beam body appear once per enable, on the first frame isClick is
            // true, not inside OnEnable itself.
            if (!isCheck)
            {
                isCheck = true;
                beam.SetActive(true);
            }
            // start and end face each other
            beamStart.transform.LookAt(beamEnd.transform.position);
            beamEnd.transform.LookAt(beamStart.transform.position);

            if (isBeamHero)
            {
                // Hero beams draw point 1 two units to the right of beamEnd, while enemy beams
                // draw it at beamEnd; point 1 is set before beamEnd moves this frame, so it trails
                // by one step.
                line.SetPosition(1,new Vector2(beamEnd.transform.position.x + 2, beamEnd.transform.position.y));
            }
            else
            {
                line.SetPosition(1, new Vector2(beamEnd.transform.position.x , beamEnd.transform.position.y));
            }
            // MoveTowards moves at most speed units per frame, not scaled by time, and stops
            // exactly on end; for example, speed 0.5 with 3 units left reaches end after 6 frames.
            beamEnd.transform.position = Vector3.MoveTowards(beamEnd.transform.position, end, speed);
        }
    }

    /// <summary>
    /// Sets point 0 of the line to start and stores the target's position in end once; if the
    /// target moves afterwards, the beam does not follow it.
    /// </summary>
    private void ShootBeamInDir(Vector3 start, Vector3 dir)
    {
        line.positionCount = 2;
        line.SetPosition(0, start);
        end = cube.transform.position;
    }
    /// <summary>
    /// reset vị trí lại giống vị trí gốc lúc trước
    /// </summary>
    public void reset()
    {
        // reset vị trí về vị trí trước khi chạy skill
        beamEnd.transform.localPosition = Vector2.zero;
        // Zero local positions put both ends back on their parent's origin, undoing the movement
        // done in Update.
        beamStart.transform.localPosition = Vector2.zero;
    }
}
