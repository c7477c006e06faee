/*
 * Lets touches drag objects while this script sits on an object named HandL or HandR. Each frame
 * with touches, every touch becomes a ray from the main camera, and on movement the collider it
 * hits is placed at the touch's world point. The previous frame's touch list is copied aside
 * before clearing, for comparison with the new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiTouch : MonoBehaviour {

    public LayerMask TouchInputMask;
    List<GameObject> touchList = new List<GameObject>();
    GameObject[] touchesOld;
    Vector3 screenPoint;
    Vector3 offset;
    // Use this for initialization
    void Start () {
		
	}

   
    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0)
        {
            touchesOld = new GameObject[touchList.Count];
            touchList.CopyTo(touchesOld);
            touchList.Clear();
            foreach (Touch touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                // Only 3D colliders within 100 units of the camera are found.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (gameObject.transform.name == "HandL" || gameObject.transform.name == "HandR")
                    {
                        switch (touch.phase)
                        {
                            case TouchPhase.Began:
                                // Depth 11 is the camera distance at which the screen point
                                // becomes a world point; the Moved case uses the same depth.
                                offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 11));
                                break;
                            case TouchPhase.Moved:
                                Vector3 curScreenPoint = new Vector3(touch.position.x, touch.position.y, 11.0f);
                                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
                                if (gameObject.transform.name == "HandL" || gameObject.transform.name == "HandR")
                                {
                                    // Moves the object the ray hit, which need not be this one.
                                    hit.transform.position = curPosition;
                                }
                                break;
                            case TouchPhase.Ended:

                                break;
                            default:
                                break;
                        }
                    }
                }

                foreach (GameObject g in touchesOld)
                {
                    if (!touchList.Contains(g))
                    {
                        Debug.Log("touch exit");
                    }
                }
            }
        }
    }
}
