/*
 * Builds the end-of-game summary once in Start from static values kept by other scripts: the
 * player name, red and blue kill counts, the goat flag and globalVars.playerScore. OnGUI draws it
 * as one centred label, and Update returns to the main menu scene when the StartGame axis is
 * nonzero or Exit goes down.
 */
using UnityEngine;

public class endScreen : MonoBehaviour{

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
		bool y=true;
		// goatLine stays null unless the goat was killed, and string concatenation treats null as
		// empty, so in that case the goat line is simply left out of the text.
		string goatLine=null;
		if (placeEnemies.killedGoat==y){goatLine="You also killed the goat!\n";}
		narratorText="Hello"+mainMenu.playerName+"\n"+
			"You've proven to be a true villain. \n"+
				"You killed: \n"+placeEnemies.redCount+" red kitties \n"+placeEnemies.blueCount+" blue kitties \n" +goatLine +
				"Your total score: "+globalVars.playerScore+
					"\n\nSadly, the remaining kittens ate the highscore. \n"+
				"No way to compare yourself with the other villains but I'm sure you're the best!"+
			"\n\nPress Escape to go to the main menu.";
	}
	
	public virtual void OnGUI (){
		GUI.skin=villainSkin;

		// Narrator Text
		GUI.Label(new Rect(Screen.width*.5f-400,Screen.height*.3f,800,30),narratorText,GUI.skin.GetStyle("Label"));
	
	}
	
	public virtual void Update (){

		

		
		
				if (Input.GetAxis("StartGame")!=0){
					Application.LoadLevel("mainMenu");};
				if (Input.GetButtonDown("Exit")){
					Application.LoadLevel("mainMenu");};
		
		
		
		
		
	}
	
	public virtual void Main (){
		menuOptions[0]="option1";
		menuOptions[1]="option2";
		menuOptions[2]="option3";
	}

}
