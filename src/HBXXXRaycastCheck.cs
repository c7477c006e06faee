/*
 * While the left button is held, casts a ray from the cursor up to 100 units each frame and, on
 * hitting any collider, logs it and clones the scene object named circle at the cursor's world
 * x,y.
 */
using UnityEngine;

public class HBXXXRaycastCheck : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    void Start()
    {
    }
    void OnMouseDown()
    {
         

    }
    void Update () {
        if(Input.GetMouseButton(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit,100))
            {
                Debug.Log(hit.transform.gameObject.name);
                Debug.Log(hit.transform.gameObject.tag);
                Debug.Log("Racaset");
                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

                // A new clone is made on every held frame over a collider.
                Instantiate(GameObject.Find("circle"), new Vector3(offset.x,offset.y,0.0f),Quaternion.identity);
                
                Debug.Log(hit.transform.gameObject.tag);

            }
        }
		
	}   
}
