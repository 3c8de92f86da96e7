/*
 * Moves an object through the children of path in turn, optionally turning to face the current
 * one, and loops in either direction. Start hides the waypoint renderers and sets stopWalk to
 * true. Update moves only while stopWalk is true. A Player-tagged collider entering the trigger
 * sets it true and leaving sets it false, so the object walks while a player is inside and halts
 * when the player leaves.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour {
    public enum direction
    {
        Forward,
        Backward

    }

    public enum rotateTOObject
    {
        yes,
        no
    }
    public float speed = 1.0f;
    public float reachDist = 1.0f;
    public Transform path;
    public int currentPoint;
    public bool stopWalk;
    public rotateTOObject rotateOrNot;
    public direction PlayerDirection;


	void Start () {
        stopWalk = true;
        for (int i = 0; i < path.childCount; i++)
        {

            if (!path.GetChild(i).GetComponent<Renderer>())
            {
                continue;
            }
            path.GetChild(i).GetComponent<Renderer>().enabled = false;
            
        }
      
       
	}
	
	
	void Update () {
        
        if (!stopWalk) return; 
        // Distance is measured before this frame's move, so the target only advances once the
        // start-of-frame distance is within reachDist.
        float distance = Vector3.Distance(path.GetChild(currentPoint).transform.position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position, path.GetChild(currentPoint).transform.position, Time.deltaTime * speed);
        var targetDirection = path.GetChild(currentPoint).transform.position - transform.position;
        var rotation = Quaternion.LookRotation(targetDirection);
        var currentRotation = transform.rotation;
        if (rotateOrNot == rotateTOObject.yes)
        {
            // The turn rate also scales with speed.
            transform.rotation = Quaternion.Slerp(currentRotation, rotation, Time.deltaTime * speed);
        }
        if (distance <= reachDist)
        {
          
            if (PlayerDirection==direction.Forward)
            {
                currentPoint++;
                // Forward wraps after the last child: with 4 children, 3 goes to 0.
                currentPoint %= path.childCount;
            }
            else if (PlayerDirection == direction.Backward)
            {
                // Backward wraps from 0 to the last child, 3 with 4 children.
                if (currentPoint>0)
                currentPoint--;
                else
                {
                    currentPoint= path.childCount-1;
                }
            }
            
        }
        
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            stopWalk = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            stopWalk = false;
        }
    }
}
