using UnityEngine;

public class BillBoard : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the camera's rotation rather than looking at its position, so every billboard
        // stays parallel to the screen. Needs a camera tagged MainCamera.
        transform.rotation = Camera.main.transform.rotation;
	}
}
