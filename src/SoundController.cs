using UnityEngine;


public  class SoundController : MonoBehaviour
{


	// Use this for initialization
	void Start ()
    {
        // Only root objects survive scene loads, so this must sit on a root object.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
