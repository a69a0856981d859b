using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Camera camera;
    public GameObject player;
    public Vector3 cameraPos;
    public bool isOrtho;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Pitch and offset are reapplied every frame, so any value set on cameraPos is
        // overwritten.
        camera.transform.eulerAngles = new Vector3(42, 0, 0);
        cameraPos = player.transform.position + new Vector3(0, 4.0f, -3.5f);
        camera.transform.position = cameraPos;
    }
}
