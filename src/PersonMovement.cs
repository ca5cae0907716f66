/*
 * Walks this object around a closed loop of four waypoints, pointq, pointr, points, pointu, then
 * back to pointq. Each frame the first raised flag among Pq, Pr, Ps and Pu picks the target; the
 * object eases its rotation toward it and steps toward it at speed units per second. The arrival
 * checks then compare the position with every waypoint and raise the flag for the next one. Awake
 * publishes the object as Instance.
 */
using UnityEngine;

public class PersonMovement : MonoBehaviour {

    /// <summary>
    /// Update tests the flags in q, r, s, u order, so if several are true the first wins; with all
    /// false the object stands still.
    /// </summary>
    public bool movement,Pq, Pr, Ps, Pu;
    public GameObject pointq, pointr, points, pointu;
    Animator anim;
    Vector3 target;
    Quaternion targetrotation;
    Vector3 target1;
    Quaternion targetrotation1;
    Vector3 target2;
    Quaternion targetrotation2;
    Vector3 target3;
    Quaternion targetrotation3;

    public float speed;

    static PersonMovement instance;
    public static PersonMovement Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;

    }

    void Start () {
        // Raising Pq here makes the loop start at pointq, since Pq is tested first.
        Pq = true;
        anim = gameObject.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	if(Pq)
        {
            target = pointq.transform.position;
            targetrotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
            // A factor of deltaTime * 3 closes about 5% of the remaining angle per frame at 60
            // fps, giving an easing turn rather than a snap.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation, Time.deltaTime * 3);
            // MoveTowards stops exactly on the waypoint without overshoot; speed 6 at 60 fps moves
            // 0.1 units per frame.
            transform.position = Vector3.MoveTowards(transform.position, pointq.transform.position, Time.deltaTime * speed);

        }
        else if (Pr)
        {
            target1 = pointr.transform.position;
            targetrotation1 = Quaternion.LookRotation(target1 - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation1, Time.deltaTime * 3);
            transform.position = Vector3.MoveTowards(transform.position, pointr.transform.position, Time.deltaTime * speed);

        }
        else if (Ps)
        {
            target2 = points.transform.position;
            targetrotation2 = Quaternion.LookRotation(target2 - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation2, Time.deltaTime * 3);
            transform.position = Vector3.MoveTowards(transform.position, points.transform.position, Time.deltaTime * speed);

        }
        else if (Pu)
        { 
            target3 = pointu.transform.position;
            targetrotation3 = Quaternion.LookRotation(target3 - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation3, Time.deltaTime * 3);
            transform.position = Vector3.MoveTowards(transform.position, pointu.transform.position, Time.deltaTime * speed);

        }
	    
        // Arrival means within 1 unit on both x and z, ignoring height. Example: at (10.5, y, 9.2)
        // with pointq at (10, y, 10), dx is 0.5 and dz 0.8, so the target becomes pointr. All four
        // checks run in order, so a later match overrides an earlier one.
        if(transform.position.x <= pointq.transform.position.x + 1f && transform.position.x >= pointq.transform.position.x - 1f && transform.position.z <= pointq.transform.position.z + 1f && transform.position.z >= pointq.transform.position.z - 1f)
        {
            Pq = false;
            Pr = true;
            Ps = false;
            Pu = false;
        }
        if (transform.position.x <= pointr.transform.position.x + 1f && transform.position.x >= pointr.transform.position.x - 1f && transform.position.z <= pointr.transform.position.z + 1f && transform.position.z >= pointr.transform.position.z - 1f)
        {
            Pq = false;
            Pr = false;
            Ps = true;
            Pu = false;
        }
        if (transform.position.x <= points.transform.position.x + 1f && transform.position.x >= points.transform.position.x - 1f && transform.position.z <= points.transform.position.z + 1f && transform.position.z >= points.transform.position.z - 1f)
        {
            Pq = false;
            Pr = false;
            Ps = false;
            Pu = true;
        }
        if (transform.position.x <= pointu.transform.position.x + 1f && transform.position.x >= pointu.transform.position.x - 1f && transform.position.z <= pointu.transform.position.z + 1f && transform.position.z >= pointu.transform.position.z - 1f)
        {
            // Reaching pointu closes the loop back to pointq.
            Pq = true;
            Pr = false;
            Ps = false;
            Pu = false;
        }
    }


}
