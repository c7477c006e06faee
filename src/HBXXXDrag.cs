/*
 * Drags an object with the mouse and reacts to where it lands. Named ingredients, once their
 * position enters the pink-bowl renderer's bounds, end the drag, remove this component so they
 * can't be dragged again, and send MixingScene a message naming the ingredient; objects tagged
 * topping switch which of their first three children is shown by horizontal position.
 * ActionDownEvent, ActionMoveEvent and ActionUpEvent fire on press, every drag frame and release.
 */
using System;
using UnityEngine;

/// <summary>
/// OnMouseDown and OnMouseDrag are only called when this object has a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class HBXXXDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    void OnMouseDown()
    {

        // Stores the gap between the object and the cursor's world point so the object keeps that
        // gap while dragged instead of snapping its pivot to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The cursor is hidden for the drag and shown again in OnMouseUp.
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

    }

    /// <summary>
    /// Runs each frame while the button is held after a press on this object's collider.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Cursor world point plus the press-time gap, e.g. object at (1,0) pressed with the cursor
        // at (0.8,0) gives offset (0.2,0), so cursor (2,1) puts it at (2.2,1).
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // Each ingredient is recognized by its exact GameObject name; renaming it in the scene
        // stops its drop from being detected.
        if (gameObject.transform.name == "baking-powder")
        {
            // The test uses the object's new position, not the cursor, against the bowl's
            // world-space bounding box with strict comparisons; a pivot exactly on an edge doesn't
            // count.
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            // OnMouseUp is called here because this component is destroyed before
                            // the button is released, so Unity's own mouse-up would never reach
                            // it.
                            OnMouseUp();
                            // Destroy is deferred to the end of the frame, so the rest of this
                            // method, including ActionMoveEvent, still runs once; afterwards the
                            // object no longer follows the mouse.
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            // SendMessage calls the method of that name on MixingScene's
                            // components; the other ingredients below follow the same pattern with
                            // their own message.
                            GameObject.Find("MixingScene").SendMessage("BakinPowderIn");
                        }
                    }
                }
            }
        }

        if (gameObject.transform.name == "flour2")
        {
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("FlourIn");
                        }
                    }
                }
            }
        }

        if (gameObject.transform.name == "eggInPlate")
        {
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("EggIn");
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "butterp")
        {
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("ButterIn");
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "sugar-bowl")
        {
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("SugarIn");
                        }
                    }
                }
            }
        }

        if (gameObject.transform.name == "salt0")
        {
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("SaltIn");
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "water1")
        {
            // The mixer animation is switched on every frame water1 is dragged, wherever it is,
            // not only on a drop.
            GameObject.Find("machine-2animation").GetComponent<Animator>().enabled = true;
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("WaterIn");
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Machine")
        {
            // Likewise for Machine: dragging it at all enables the animator.
            GameObject.Find("machine-2animation").GetComponent<Animator>().enabled = true;
            if (curPosition.x > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.x)
            {
                if (curPosition.x < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.x)
                {
                    if (curPosition.y > GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.min.y)
                    {
                        if (curPosition.y < GameObject.Find("pink-bowl").GetComponent<Renderer>().bounds.max.y)
                        {
                            OnMouseUp();
                            Destroy(gameObject.GetComponent<HBXXXDrag>());
                            GameObject.Find("MixingScene").SendMessage("MachineIn");
                        }
                    }
                }
            }
        }

        // Shows one child by zones on x: below -0.3 child 2, above 0.3 child 1, in between child
        // 0; exactly -0.3 or 0.3 leaves the current child. The object needs at least three
        // children.
        if( gameObject.transform.tag== "topping")
        {
            if (gameObject.transform.position.x < -0.3f)
            {
                // Every child is hidden first so only the chosen one remains active.
                for(int i=0;i< gameObject.transform.childCount;i++)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(false); 
                }
                gameObject.transform.GetChild(2).gameObject.SetActive(true);
            }
            // For x below -0.3 this test and the else-if below both fail, so the child 2 choice
            // stands; e.g. x = 0.5 hides all and shows child 1.
            if (gameObject.transform.position.x > 0.3f)
            {
                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
            }
            else  if (gameObject.transform.position.x > -0.3f)
            {
                if (gameObject.transform.position.x < 0.3f)
                {
                    for (int i = 0; i < gameObject.transform.childCount; i++)
                    {
                        gameObject.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
        // Raised on every drag frame, after any drop handling above.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
    /// <summary>
    /// Also called directly on a bowl drop to end the drag early.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
