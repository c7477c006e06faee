/*
 * Lets the player drag an object with the mouse. While the object's local position lies strictly
 * inside the box between lineDrawArea's BL and TR children, each drag frame records
 * startingPoint's world position into a LineRenderer cloned from the line prefab. OnMouseDown
 * saves the resting position and the cursor offset, and OnMouseDrag moves the object, starts a
 * line on entering the box and appends points. Leaving the box or releasing the mouse clears the
 * points, and release puts the object back where the drag began.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragDrop2D : MonoBehaviour {

    public GameObject line;
    public GameObject lineParent;

    public float startWidth = 1f;
    public float endWidth = 1f;
    /// <summary>
    /// Minimum world distance between successive samples. A sample at or under it is dropped, so
    /// holding the object still adds no points.
    /// </summary>
    public float threshold = 0.001f;
    public GameObject startingPoint;

    public GameObject lineDrawArea;

    LineRenderer lineRenderer;
    Camera thisCamera;
    /// <summary>
    /// Number of points already pushed to the renderer, so UpdateLine writes only the newer ones.
    /// </summary>
    int lineCount;

    GameObject currLine;
    private List<Vector3> linePoints = new List<Vector3>();
    /// <summary>
    /// Starts at float.MaxValue on every axis, so the first distance is huge and the first sample
    /// always passes the threshold. ResetLine does not restore it, so a new stroke whose first
    /// sample lies within threshold of the previous stroke's last sample adds nothing until the
    /// object moves.
    /// </summary>
    Vector3 lastPos = Vector3.one * float.MaxValue;

    bool isDrawLine;

    Vector3 offset;

    Vector3 BL;
    Vector3 TR;
    bool initLine;
    /// <summary>
    /// When true, OnMouseDown and OnMouseDrag return at once, so the object can't be moved.
    /// OnMouseUp does not check it.
    /// </summary>
    public bool create_line;

    void Awake() {
        thisCamera = Camera.main;
    }
    // Use this for initialization
    void Start() {
       
        // Both lookups need children named BL and TR under lineDrawArea. Their local positions
        // bound the drawing box that OnMouseDrag tests.
        BL = lineDrawArea.transform.Find("BL").transform.localPosition;
        TR = lineDrawArea.transform.Find("TR").transform.localPosition;
        create_line = false;



    }

    private void OnMouseDown()
    {
        if(create_line)
        {
            return;
        }
        // Saved so OnMouseUp can snap the object back to where the drag began.
        GameManager.Instance.old_pos = transform.localPosition;
        // Difference between the object and the cursor's world point at depth 10. OnMouseDrag adds
        // it back, so the object keeps its grab point instead of jumping to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));

        if(gameObject.transform.position.x > BL.x)
        {
            if (gameObject.transform.position.y > BL.y)
            {
                if (gameObject.transform.position.x < TR.x)
                {
                    if (gameObject.transform.position.y < TR.y)
                    {
                    }
                }
            }
        }
    }
    void DrawLine()
    {
        Vector3 pos = startingPoint.transform.position;

        float distance = Vector3.Distance(lastPos, pos);
        if (distance <= threshold) return;

        lastPos = pos;
        if (linePoints == null)
        {
            linePoints = new List<Vector3>();
        }
        linePoints.Add(pos);

        

            if (isDrawLine)
            {
                UpdateLine();
            }
    }
    private void OnMouseDrag()
    {
        if (create_line)
        {
            return;
        }
        Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
        transform.position = Camera.main.ScreenToWorldPoint(mousePoint) + offset;
        // All four tests are strict, so a position exactly on a BL or TR edge counts as outside
        // and resets the line.
        if (gameObject.transform.localPosition.x > BL.x)
        {
            if (gameObject.transform.localPosition.y > BL.y)
            {
                if (gameObject.transform.localPosition.x < TR.x)
                {
                    if (gameObject.transform.localPosition.y < TR.y)
                    {
                        // initLine makes InitLine and the sound start run once per entry into the
                        // box. Each new entry clones a new line object, and earlier ones stay
                        // under lineParent.
                        if (!initLine)
                        {
                            InitLine();
                            initLine = true;
                            if (GameObject.Find("cream_s"))
                            {
                                GameObject.Find("cream_s").GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                print("Cream Sound Missing");
                            }
                        }
                        DrawLine();
                        return;
                    }
                }
            }
        }
        // Outside the box the points are cleared and initLine is reset, so re-entering starts a
        // fresh line object.
        ResetLine();
        initLine = false;
        if (GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }
        else
        {
            print("Cream Sound Missing");
        }
    }

    private void OnMouseUp()
    {
        
        ResetLine();
        initLine = false;
        transform.localPosition = GameManager.Instance.old_pos;
        if (GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }
        else
        {
            print("Cream Sound Missing");
        }
    }

   
    private void InitLine()
    {
        currLine = Instantiate(line);
        currLine.transform.SetParent(lineParent.transform);

        lineRenderer = currLine.GetComponent<LineRenderer>();
        // Index 0 is overwritten by the first sample, since lineCount is 0 when UpdateLine first
        // runs.
        lineRenderer.SetPosition(0, startingPoint.transform.position);
        isDrawLine = true;
    }

    void UpdateLine()
    {
        if (lineRenderer)
        {
            lineRenderer.startWidth = startWidth;
            lineRenderer.endWidth = endWidth;
            // Example: with lineCount 2 and three stored points, positionCount becomes 3 and only
            // index 2 is written.
            lineRenderer.positionCount = linePoints.Count;
            for (int i = lineCount; i < linePoints.Count; i++)
            {
                lineRenderer.SetPosition(i, linePoints[i]);
            }
            lineCount = linePoints.Count;
        }
    }
    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
