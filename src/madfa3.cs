using UnityEngine;
[System.Serializable]
public class madfa3 : MonoBehaviour {
public float speed =0.02f;

public Vector3 v3To =new Vector3( 2025, 0 , 0 );
public Vector3 v3Current =new Vector3( 0, 0 , 0 );
public virtual void Start() { transform.eulerAngles = v3Current; }
public virtual void Update() {
    // slowly lerp to our v3
    v3Current = Vector3.Lerp( v3Current, v3To, Time.deltaTime*speed );

    // assign a new Vector3 to our transform.eulerAngles
    transform.eulerAngles = v3Current;
}
}
