/*
 * Destroys any object tagged blueCat or redCat that enters this trigger and lowers the shared
 * placeEnemies.totalKitties count by one to match.
 */
using UnityEngine;

public class cleanupRemains : MonoBehaviour{


	//limit the area kitties can exist in (when "killed")
	public virtual void OnTriggerEnter (Collider hit)  {
		if (((hit.gameObject.tag=="blueCat") || (hit.gameObject.tag=="redCat"))){
			Destroy(hit.gameObject);
			placeEnemies.totalKitties--;
		}
	}





}
