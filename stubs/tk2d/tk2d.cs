// Stand-in for 2D Toolkit: tk2dButton, pressed and released over its collider, sends ActionDown and
// ActionUp to targetObject with itemNumber; tk2dCamera holds its resolution overrides.
using System.Linq;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string ActionDown = "", ActionUp = "";
    public int itemNumber;

    void OnMouseDown()
    {
        if (targetObject && ActionDown != "") targetObject.SendMessage(ActionDown, itemNumber);
    }

    void OnMouseUp()
    {
        Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool over = gameObject.components.Any(c => Host.BoundsOf(c)?.ContainsXY(p) == true);
        if (over && targetObject && ActionUp != "") targetObject.SendMessage(ActionUp, itemNumber);
    }
}

public class tk2dCameraResolutionOverride
{
    public enum AutoScaleMode { None, FitWidth }
    public AutoScaleMode autoScaleMode;
}

public class tk2dCamera : MonoBehaviour
{
    public tk2dCameraResolutionOverride[] resolutionOverride = { new tk2dCameraResolutionOverride() };
}
