/*
 * Draws freehand lines under the mouse. Each press clones the line prefab under lineParent. Each
 * held frame samples the cursor's world point at the camera's near clip plane and appends it if it
 * moved more than threshold. Release clears the point list, but the drawn line object stays.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour {

    public GameObject line;
    public GameObject lineParent;

    public float startWidth = 1f;
    public float endWidth = 1f;
    public float threshold = 0.001f;

    LineRenderer lineRenderer;
    Camera thisCamera;
    int lineCount;

    GameObject currLine;
    private List<Vector3> linePoints = new List<Vector3>();
    Vector3 lastPos = Vector3.one * float.MaxValue;

    bool isDrawLine;
    void Awake() {
        thisCamera = Camera.main;
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0))
        {
            currLine = Instantiate(line);
            currLine.transform.SetParent(lineParent.transform);

            lineRenderer = currLine.GetComponent<LineRenderer>();
            // Sets position 0 from the raw mouse position, whose z is 0. The held branch also runs
            // on this frame and overwrites point 0 with a sample taken at near-clip depth.
            lineRenderer.SetPosition(0, Camera.main.ScreenToWorldPoint(Input.mousePosition));
            isDrawLine = true;
        }

        if (Input.GetMouseButton(0))
        {
            Vector3 tempMousePos = Input.mousePosition;
            tempMousePos.z = thisCamera.nearClipPlane;
            Vector3 pos = thisCamera.ScreenToWorldPoint(tempMousePos);

            float distance = Vector3.Distance(lastPos, pos);
            // Example: with threshold 0.001, a cursor that moved 0.0005 world units adds no point
            // this frame.
            if (distance <= threshold) return;

            lastPos = pos;
            if(linePoints == null)
            {
                linePoints = new List<Vector3>();
            }
            Debug.Log(pos);
            linePoints.Add(pos);
            
            if(isDrawLine)
            {
                UpdateLine();
            }
            
        }

        if (Input.GetMouseButtonUp(0))
        {
            ResetLine();
        }
    }

    void UpdateLine()
    {
        lineRenderer.startWidth = startWidth;
        lineRenderer.endWidth = endWidth;
        lineRenderer.positionCount = linePoints.Count;
        // Only indices from lineCount upward are written, and earlier positions keep their values.
        // For example, lineCount 4 with 5 points writes index 4 only.
        for (int i = lineCount; i < linePoints.Count; i++)
        {
            lineRenderer.SetPosition(i, linePoints[i]);
        }
        lineCount = linePoints.Count;
    }
    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
