/*
 * Follows the target at a fixed offset, easing toward it after each frame's Update has run.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public Transform target; 
    public Vector3 offset; 
    public float smoothSpeed = 0.125f; 

    void LateUpdate()
    {
        
        Vector3 desiredPosition = target.position + offset;

        
        // Each frame closes smoothSpeed of the remaining gap: at 0.125, a target 8 units away
        // moves the camera 1 unit.
        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);

        
        transform.position = smoothedPosition;


    }


}
