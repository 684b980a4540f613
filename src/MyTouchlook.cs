/*
 * Turns this object from a one-finger drag. While the first touch is moving, its per-frame delta,
 * scaled by sensitivity and frame time, is added to the local X and Y angles.
 */
using UnityEngine;
[System.Serializable]
public class MyTouchlook : MonoBehaviour {
    
	public float sensitivityX ;
	public float sensitivityY ;

	public bool invertX=true;
	public bool invertY=true;
	
public GUISkin TouchGui;
    
public virtual void Awake() {


}
    
public virtual void Update () {
                  if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved) 
                         {
			           // Facing
                    var deltaTouch = Input.touches[0].deltaPosition;
                    // Horizontal drag feeds yaw (the Y angle) and vertical drag feeds pitch (the X
                    // angle). When invertX is true the sign is kept; when false it is flipped.
                    var h = deltaTouch.x * sensitivityX * Time.deltaTime;	 h= invertX ? h : h * -1;
			        var v = deltaTouch.y * sensitivityY * Time.deltaTime;	 v= invertY ? v : v * -1;
			        transform.localEulerAngles +=new Vector3(v,h,0);

         }

}

/// <summary>
/// Sets both axes to the same sensitivity value.
/// </summary>
public virtual void NewSensitivity(float newSen){
	sensitivityX=newSen;
	sensitivityY=newSen;
}
}
