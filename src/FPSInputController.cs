/*
 * Turns keyboard or stick axes into a movement request for the CharacterMotor on the same object,
 * which RequireComponent guarantees exists. Each frame Update shapes the local input, rotates it
 * by the object's facing, and writes it with the jump button to the motor.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]

[System.Serializable]
public class FPSInputController : MonoBehaviour {
	
	private CharacterMotor motor;
	
	// Use this for initialization
	public void Awake () {
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}
	
	// Update is called once per frame
	public void Update () {

// Get the input vector from keyboard or analog stick

var directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")); 
        // Zero input skips shaping, which avoids dividing by a zero length.
        if (directionVector != Vector3.zero)
        {
            // Get the length of the directon vector and then normalize it
            // Dividing by the length is cheaper than normalizing when we already have the length anyway
            var directionLength = directionVector.magnitude;
            // Example: (0.5,0,0) has length 0.5, squared to 0.25, giving (0.25,0,0); diagonal
            // (1,0,1) clamps 1.41 to 1, giving (0.71,0,0.71).
            directionVector = directionVector / directionLength;
 
            // Make sure the length is no bigger than 1
            directionLength = Mathf.Min(1, directionLength);
 
            // Make the input vector more sensitive towards the extremes and less sensitive in the middle
            // This makes it easier to control slow speeds when using analog sticks
            directionLength = directionLength * directionLength;
 
            // Multiply the normalized direction vector by the modified length
            directionVector = directionVector * directionLength;
        }
 
        // Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector;
        motor.inputJump = Input.GetButton("Jump");		

}
}
