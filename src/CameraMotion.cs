/*
 * Pans the camera by one-finger drag or left-mouse drag and keeps it inside a fixed x/z rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMotion : MonoBehaviour {

    public float speed = 1;
    public float MouseSpeed = 1;
    

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Bounds are enforced before this frame's movement, so a drag can carry the camera past x
        // -105..150 or z -90..180 for one frame before the next Update pulls it back.
        if (!(transform.position.x < 150 &&transform.position.x > -105 && transform.position.z < 180 && transform.position.z > -90))
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -105, 150), transform.position.y, Mathf.Clamp(transform.position.z, -90, 180));
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 vector = Input.GetTouch(0).deltaPosition * 5;
                // Vertical drag moves along both local y and z, so the camera moves up and forward
                // together.
                transform.Translate(-vector.x * speed, -vector.y * speed, -vector.y * speed);

            }
        }
        else if (Input.GetMouseButton(0))
        {
            transform.Translate(new Vector3(-Input.GetAxis("Mouse X") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed));
        }
    }
}
