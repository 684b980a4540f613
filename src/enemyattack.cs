/*
 * While chkdistX and chkdistZ lie strictly inside ±5000, turns toward Me and advances; inside ±10
 * it also backs off equally, cancelling the advance.
 */
using UnityEngine;

[System.Serializable]
public class enemyattack : MonoBehaviour {

public Transform Me; // Lookar
public float TurnSpeed=0.1f;
public int chkdistX;
public int chkdistZ;

public float translateSpeed=1;

 

  public	void Update  (){

if(chkdistX<5000 && chkdistZ<5000 &&chkdistX>-5000 && chkdistZ>-5000){

  var rotation= Quaternion.LookRotation(Me.position - transform.position);
  // At TurnSpeed 0.1 and 60 fps, each frame slerps about 4% of the way to the target rotation.
  transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 25*Time.deltaTime*TurnSpeed);
  transform.Translate(0,0,29*Time.deltaTime*translateSpeed);
}

if(chkdistX<10 && chkdistZ<10 &&chkdistX>-10 && chkdistZ>-10)
  transform.Translate(0,0,-29*Time.deltaTime*translateSpeed);


}

}
