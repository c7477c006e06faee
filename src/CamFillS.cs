/*
 * Sets a tk2dCamera's first resolution override to FitWidth and removes its flare and GUI layers;
 * without a tk2dCamera here, it adds itself to the object named tk2dCamera to do that there.
 */
using UnityEngine;

public class CamFillS : MonoBehaviour {

    // Use this for initialization
    void Start () {

        if (gameObject.GetComponent<tk2dCamera>())
        {
            Destroy(gameObject.GetComponent<FlareLayer>());
            Destroy(gameObject.GetComponent<GUILayer>());
            // Requires at least one resolution override entry.
            gameObject.GetComponent<tk2dCamera>().resolutionOverride[0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitWidth;
        }
        else if (GameObject.Find("tk2dCamera"))
        {
            GameObject.Find("tk2dCamera").AddComponent<CamFillS>();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
