/*
 * Spins this object about its own up axis every frame at 10 degrees per second, because each angle
 * step is scaled by Time.deltaTime.
 */
using UnityEngine;

public class lightBehaviour : MonoBehaviour{


	// Use this for initialization
	public virtual void Start (){



	}

	
	// Update is called once per frame
	public virtual void Update (){

		moveCamera();
	}
	
	public virtual void moveCamera (){

		//Rotate intro object
		gameObject.transform.Rotate(Vector3.up*Time.deltaTime*10,Space.Self);



	}



}
