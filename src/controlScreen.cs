/*
 * Shows the controls help text under a Main Menu button. Start fills the text once, and OnGUI
 * redraws the label and button with the shared skin on each GUI event. Clicking the button, or any
 * nonzero StartGame or Exit axis read in Update, loads the main menu scene.
 */
using UnityEngine;

public class controlScreen : MonoBehaviour{

	public GUISkin villainSkin;
	private int oPressed;
	private int choice;
	private bool buttonsActive=true;
	private bool dialogueFinished;
	private string narratorText;

	private string[] menuOptions=new string[3];

	public int selectedIndex=0;
	
	private bool joyUp;
	private bool joyDown;


	
	
	
	public virtual void Start (){
		narratorText="DIALOGUE SECTION CONTROLS \n" +
			"You can use your mouse for the dialogue section (works best!) \n" +
			"or WASD / Arrows to select an answer, then use Enter to confirm.\n\n" +
				"ACTION SECTION CONTROLS \n" +
			"Steer with WASD / Arrows\n\n" +
				"ESC will end the game.";
	}
	
	public virtual void OnGUI (){
		GUI.skin=villainSkin;

		// Narrator Text
		GUI.Label(new Rect(Screen.width*.5f-400,Screen.height*.25f+40,800,30),narratorText,GUI.skin.GetStyle("Label"));
		

		//Show Menu Options
		if (GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.25f,240,35),"Main Menu",GUI.skin.GetStyle("Button"))){

			Application.LoadLevel("MainMenu");
		}
	}
	
	public virtual void Update (){



				// GetAxis is nonzero for either direction of the axis, so any press of the bound
				// input leaves this screen, checked every frame.
				if (Input.GetAxis("StartGame")!=0){
					Application.LoadLevel("mainMenu");};
				if (Input.GetAxis("Exit")!=0){
					Application.LoadLevel("mainMenu");};

		
		
		
		
		
	}
	
	public virtual void Main (){
		menuOptions[0]="option1";
		menuOptions[1]="option2";
		menuOptions[2]="option3";
	}

}
