/*
 * Shows a fixed message in place of a highscore table, under a Main Menu button. Clicking that
 * button, or a nonzero StartGame or Exit axis read every frame in Update, loads the main menu
 * scene.
 */
using UnityEngine;

public class highscoreScreen : MonoBehaviour{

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
		narratorText="Sadly, some kittens ate the highscore. \n"+
			"No way to compare yourself with the other villains but I'm sure you're the best!"+
			"\n\nPress Escape to go to the main menu.";
	}
	
	public virtual void OnGUI (){
		GUI.skin=villainSkin;

		// Narrator Text
		GUI.Label(new Rect(Screen.width*.5f-400,Screen.height*.25f+40,800,30),narratorText,GUI.skin.GetStyle("Label"));
		

		//Show Menu Option (Load)
		if (GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.25f,240,35),"Main Menu",GUI.skin.GetStyle("Button"))){

			Application.LoadLevel("MainMenu");
		}
	}
	
	public virtual void Update (){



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
