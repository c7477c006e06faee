/*
 * Leaves a bite mark wherever the player clicks: each click within 12 units of the origin clones
 * the scene object DepthMask at that point and starts the eat sound and DMP particles, then hides
 * the cursor and raises ActionDownEvent.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class EatScript1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    bool firsttime;
    
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    // Start is called before the first frame update
    void Start()
    {
        firsttime = false;
    }


    void OnMouseDown()
    {

       
        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (offset.x < 12 && offset.x > -12 && offset.y < 12 && offset.y > -12 )
        {
            Debug.Log("Started Eating");
            // Every click adds a new clone; none is removed here.
            Instantiate(GameObject.Find("DepthMask"), new Vector3(offset.x,offset.y,0.0f),Quaternion.identity);
        
            // Sound and particles are started only when idle, so rapid clicks don't restart them
            // from the beginning.
            if(GameObject.Find("eat").GetComponent<AudioSource>().isPlaying != true)
            {
                GameObject.Find("eat").GetComponent<AudioSource>().Play();
            }
            if (GameObject.Find("DMP").GetComponent<ParticleSystem>().isPlaying != true)
            {
                GameObject.Find("DMP").GetComponent<ParticleSystem>().Play();
            }
          
        }
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    void OnMouseUp()
    {
        Debug.Log("Mouse Up");
    
    }
}
