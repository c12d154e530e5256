/*
 * Stores the monitor's current resolution in Awake. A top-right button in OnGUI then toggles
 * between fullscreen at that resolution and an 800 by 600 window, with fullScreen recording which
 * mode was set last.
 */
using UnityEngine;

public class fullscreen : MonoBehaviour{

	public bool fullScreen;
	public int ScreenWidth;
	public int ScreenHeight;
	public GUISkin villainSkin;
	
	public virtual void Awake (){
		ScreenWidth=Screen.currentResolution.width;
		ScreenHeight=Screen.currentResolution.height;
	}
	
	public virtual void OnGUI (){
		GUI.skin=villainSkin;
		

		//Fullscreen toggle
		if (GUI.Button(new Rect(Screen.width-200,0,200,50),"Fullscreen")){
			if (fullScreen==false){
				Screen.SetResolution(ScreenWidth,ScreenHeight,true);
				fullScreen=true;
			}
			else{
				Screen.SetResolution(800,600,false);
				fullScreen=false;
			}
		}
	}
	
	
	
	
	
	


}
