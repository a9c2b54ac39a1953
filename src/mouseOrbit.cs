using UnityEngine;

/// <summary>
/// Places the camera on a sphere around focus: rotation.x is the horizontal angle and rotation.y
/// the elevation, both in radians.
/// </summary>
public class mouseOrbit : MonoBehaviour {
    //In a variable, drag in the transform parameter of the target
    public Transform focus;
    //Sets the distance between camera and target
    public float distance;


    /// <summary>
    /// MOUSE //
    /// </summary>
    public Vector2 rotation;
    public float xSensitivity, ySensitivity;
    public float YUpperLimit, YLowerLimit;
    //Cameracollision
    public LayerMask autoCorrectionMask;


   void Start()
   {
   }
   
   //LateUpdate is calculated every frame after all normal updates - be sure that the target has defined updated movements.
   void LateUpdate () 
    {
        float cameraDistance = distance;

        

        //Based on follow settings, rotate when the mouse is moved
        rotation.x += -Input.GetAxis("Mouse X") * xSensitivity * Time.deltaTime; 
        // Scaled by deltaTime, so the sensitivities are radians per second per unit of axis input.
        rotation.y += -Input.GetAxis("Mouse Y") * ySensitivity * Time.deltaTime;


       //Update the object to check focus
       Vector3 targetBase = focus.position;


       //Adjust the mouse to fit limit in wanted value area
       if (rotation.y > YUpperLimit)
       {
           // Clamping elevation keeps it clear of straight up or down, where LookAt flips. Limits
           // are in radians, e.g. 1.4 is about 80 degrees.
           rotation.y = YUpperLimit;
       }
       else if (rotation.y < YLowerLimit)
       {
           rotation.y = YLowerLimit;
       }


        //X Y and Z values specified to get the offsetting distance
        float xAxis = targetBase.x + (cameraDistance * Mathf.Cos(rotation.x) * Mathf.Cos(rotation.y));
        // With distance 5 and rotation (0, 0), the camera sits at focus + (5, 0, 0).
        float yAxis = targetBase.y + (cameraDistance * Mathf.Sin(rotation.y));
        float zAxis = targetBase.z + (cameraDistance * Mathf.Sin(rotation.x) * Mathf.Cos(rotation.y));

        //CAMERA COLLISION TO REMOVE OBSTACLES
        RaycastHit hit;


        //Checks for a 'blocked' camera
        if (Physics.Linecast(targetBase, new Vector3(xAxis, yAxis, zAxis),out hit,autoCorrectionMask))
        {
            // Moves the camera in to the hit point on the same ray, so walls in autoCorrectionMask
            // are never between camera and target. The focus object's own colliders should be left
            // out of the mask, or the camera snaps onto it.
            cameraDistance = Vector3.Distance(targetBase, hit.point);
            xAxis = targetBase.x + (cameraDistance * Mathf.Cos(rotation.x) * Mathf.Cos(rotation.y));
            yAxis = targetBase.y + (cameraDistance * Mathf.Sin(rotation.y));
            zAxis = targetBase.z + (cameraDistance * Mathf.Sin(rotation.x) * Mathf.Cos(rotation.y));
        }


       transform.position = new Vector3(xAxis, yAxis, zAxis);
       transform.LookAt(focus); //After orbiting the target
	}
}
