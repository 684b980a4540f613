/*
 * On collision the bullet spawns Blood at its position for soldier-tagged objects, counts the kill
 * and removes the soldier, or spawns Dust for Terrain, then destroys itself; Tank-T90 and Jedar
 * tags destroy it without an effect. Other tags leave it intact.
 */
using UnityEngine;

[System.Serializable]
public class BulletHitEffect : MonoBehaviour {

// particle systeme 
public GameObject Spark;
public GameObject Blood;
public GameObject Dust;

void OnCollisionEnter (Collision hit){
if (hit.gameObject.tag =="soldier"){
				Instantiate(Blood, transform.position, Quaternion.identity);
				// One kill on the KilledSoldier of the mission class named like the scene (MissionN).
				var killed = System.Type.GetType(Application.loadedLevelName).GetField("KilledSoldier");
				killed.SetValue(null, (int)killed.GetValue(null) + 1);
				Destroy(hit.gameObject);
				Destroy(gameObject);
			  }
else if (hit.gameObject.tag =="Tank-T90")
		{
			Destroy(gameObject);
		}
else if (hit.gameObject.tag =="Terrain")
			{
			Instantiate(Dust, transform.position, Quaternion.identity);
			Destroy(gameObject);
			}
else if (hit.gameObject.tag =="Jedar")
			{
			Destroy(gameObject);
			}			
		  
}
}
