using UnityEngine;

public class UiSound : MonoBehaviour {
    [SerializeField] private AudioSource PressSound;
    // Use this for initialization
    void Start () {
		
	}
	
    /// <summary>
    /// There is no null check, so PressSound must be assigned.
    /// </summary>
    public void PlaySound()
    {
        PressSound.Play();
    }
	// Update is called once per frame
	void Update () {
		
	}
}
