/*
 * Moves the player as FPSInputController asks: each frame by inputMoveDirection at speed units a
 * second, and with inputJump, from the ground, up at jumpSpeed until gravity brings it back down to
 * the height it jumped from.
 */
using UnityEngine;

[System.Serializable]
public class CharacterMotor : MonoBehaviour {

public Vector3 inputMoveDirection=Vector3.zero;
public bool inputJump=false;
public float speed=6.0f;
public float jumpSpeed=8.0f;
public float gravity=20.0f;

private bool grounded=true;
private float groundHeight;
private float verticalSpeed;

public void Update (){
Vector3 position = transform.position + inputMoveDirection*speed*Time.deltaTime;
if(grounded && inputJump){
  grounded=false;
  groundHeight=position.y;
  verticalSpeed=jumpSpeed;
}
if(!grounded){
  verticalSpeed -= gravity*Time.deltaTime;
  position.y += verticalSpeed*Time.deltaTime;
  if(position.y<=groundHeight){
    position.y=groundHeight;
    grounded=true;
  }
}
transform.position = position;
}
}
