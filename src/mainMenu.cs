/*
 * Runs the main menu. It gives the player a random villain name unless one was already set, lets
 * them type and confirm their own name, and offers buttons to start the level named in
 * globalVars.level1, reroll or edit the name, toggle fullscreen, open the controls or highscore
 * scenes, or quit. OnGUI draws the menu and the name field, and Update starts a coroutine that
 * moves selectedIndex. selectedIndex indexes menuOptions, whose entries are the control names
 * passed to GUI.SetNextControlName, so GUI.FocusControl highlights the chosen control.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public class mainMenu : MonoBehaviour{
public int playerID;
public int playerScore;
/// <summary>
/// This is static, so the end screen and later menu visits read the same name. While it is empty,
/// the Start and confirm paths do nothing.
/// </summary>
static public string playerName;
/// <summary>
/// Set only by randomName. Once it is true, Start stops generating names, so the name survives a
/// return to the menu.
/// </summary>
static public bool ownNameSet;
private string nameButton="Random Name";
private string highscoreButton="Highscore";
public string nextLevel;

public GUISkin villainSkin;
public GUIText displayName;
public GUIText displayScore;
public bool fullScreen;
public int ScreenWidth;
public int ScreenHeight;

/// <summary>
/// True while the name text field and its confirm button are shown. It is static, so it keeps its
/// state between menu visits.
/// </summary>
static private bool nameField=true;
static public int playerCount=1;
static public string buttonMessage="confirm";

//keyboard/joypad input
	private string[] menuOptions= new string[8];

	public int selectedIndex=0;
	
	/// <summary>
	/// While set, the matching direction is being debounced, so held input moves the selection at
	/// most once per delay.
	/// </summary>
	private bool joyUp;
	private bool joyDown;

	/// <summary>
	/// Three word pools, and randomName draws one entry from each.
	/// </summary>
	private UnityScript.Lang.Array firstName=new UnityScript.Lang.Array(new object[]{"Time","Force","Fire","Flame","Heat","Weather","Ice","Cold","Snow","Chaos","Order","Sun","Star","Love","Hate","Stone","Earth","Forest","Gravity","Electric","Electro","Magno","Geo","Necro","Bio","Terra","Astro","Chrono","Psycho","Hydro","Pyro","Cryo","Duplicate","Composite","Brutal","Tank","Jet","Space","Iron","Steel","Brass","Metal","Meteor","Comet","Bullet","Missile","Quasar","Atomic","Nuclear","Radiation","Toxic","Poison","Peace","Divine","Malignant","Hell","Doom","Flaming","Bone","Skull","Storm","Inferno","Plant","Wild","Sea","Mountain","City","Urban","Concrete","Asphalt","Sand","Desert","Jungle","Crazy","Mad","Bulletproof","Rose","Dead","Ruby","Diamond","Sapphire","Razor","Savage","Almighty","Darkest","Mad","Rancid","Robot","Machine","Techno","Holo","Robo","Evo","Voodoo","Pain","Terror","Chainsaw","Spirit","Entropy","Mirror"});
	private UnityScript.Lang.Array middleName=new UnityScript.Lang.Array(new object[]{"Crimson","Red","Bloody","Poison","Green","Purple","Black","Deadly","Bed","Shadow"});
	private UnityScript.Lang.Array lastName=new UnityScript.Lang.Array(new object[]{"Cyborg","Stalker","Killer","Bringer","Hate","Face","Finger","Head","Skull","Slaughter","Evil","Terror","Madness","Mastermind","Corpse","Death","Titan","Time","Darkness","Frost","Crawler","Centurion","Malign","Lord","Panic","Raider","Horde","Arson","Master","Sadistic","Tyrant","Freak","Crime","Phage","Soldier","Pirate","Grim","Toad","Larceny","Syndicate","Cowl","Criminal","Shadow","Beast","the Mystic","Demolition","-Mite","the Mad","Crusher","Minion","Virus","Goblin","Rod","-Monger","Satan","the_Conqueror","Rage","Lady","Assassin","Vox","Chaos","Murder","Berserker","Hellion","Torture","Marauder","-Armor","the Black","God","Pain","Cyborg","the_Herald","Adam","Goddess","Intimidator","Mutant","Dark","Slayer","Lord","Doom","Lunatic","Master","Savage","the_Unstoppable","Rex","-Thief","Blood","Devil","Croc","Wizard","Maniac","Witch","Faust","Zodiac","the Vile","King","Fortune","Claw","Villain","Man"});



	public virtual void Start (){
		// Index 6 is NameField, so the menu opens with the name field focused.
		selectedIndex=6;

		nextLevel=globalVars.level1;

		//Show your randomized name for villainous purposes
		if (ownNameSet==false){
			randomName();}

		displayName.text="Player: "+playerName;
	}

	public virtual void Awake (){
		ScreenWidth=Screen.currentResolution.width;
		ScreenHeight=Screen.currentResolution.height;
	}

	public virtual void OnGUI (){

		showMainMenu();

		//Name input
		StartCoroutine(showPlayerNameInput());
	}

	public virtual void Update (){
		// A new coroutine starts every frame. The joyUp and joyDown flags keep the overlapping
		// ones from moving the selection again during the 0.1 second delay.
		StartCoroutine(menuFunction(0.1f));


		if (Input.GetButtonDown("Exit")){
			Application.Quit();}


	
	}

	/// <summary>
	/// Runs as a coroutine only so the Enter branch can pause before moving focus. Everything
	/// before that yield runs inside the current GUI call.
	/// </summary>
	public virtual IEnumerator showPlayerNameInput (){
		bool bm=true;
		GUI.skin=villainSkin;

		//Name input
		if (nameField==bm){
			GUI.Label(new Rect(Screen.width*.5f-120,Screen.height*.3f,240,30),"Please enter your name:",GUI.skin.GetStyle("Label"));
			GUI.SetNextControlName("NameField");
			// TextField returns the edited text, which is written straight into the static name on
			// each GUI event.
			playerName=GUI.TextField(new Rect(Screen.width*.5f-150,Screen.height*.3f+50,300,30),playerName);
			if (playerName!=string.Empty){
				buttonMessage="confirm";
				displayName.text=playerName;}
			else{buttonMessage="enter name";}
			GUI.SetNextControlName("ConfirmName");
			// A click counts only when the name is not empty. Confirming hides the field and moves
			// the selection to Start (index 0).
			if ((GUI.Button(new Rect(Screen.width*.5f+160,Screen.height*.3f+50,120,30),buttonMessage,GUI.skin.GetStyle("Button")))&&(playerName!=string.Empty)){
				nameField=false;
				nameButton="Change Name";
				selectedIndex=0;
			}
		}

		//Define Return key
		var isEnterPressed=(Event.current.keyCode==KeyCode.Return);
		var isUpPressed=((Event.current.type==EventType.KeyDown)&&(Event.current.keyCode==KeyCode.UpArrow));
		var isDownPressed=((Event.current.type==EventType.KeyDown)&&(Event.current.keyCode==KeyCode.DownArrow||Event.current.keyCode==KeyCode.Tab));


		
		// When the name field is selected, Enter confirms a name that is not empty and moves focus
		// to Start after 0.1 seconds. Up goes to Quit (5), and Down or Tab goes to the confirm button (7).
		if (selectedIndex==6){if ((isEnterPressed)&&(playerName!=string.Empty)){
				nameField=false;
				nameButton="Change Name";
				yield return new WaitForSeconds(0.1f);
				selectedIndex=0;}}
		if (selectedIndex==6){if (isUpPressed){selectedIndex=5;}}
		if (selectedIndex==6){if (isDownPressed){selectedIndex=7;}}
		
		
		//Make inputfield active when clicked
		var inputArea=new Rect(Screen.width*.5f-150,Screen.height*.3f+50,300,30);
		// A left click inside the field while it is shown selects it (index 6). The mouse position
		// counts from the bottom of the screen, the rect from the top.
		if ((Input.GetMouseButtonDown(0))&&(inputArea.Contains(new Vector3(Input.mousePosition.x,Screen.height-Input.mousePosition.y,0)))&&(nameField==bm)){
			selectedIndex=6;
		}
		
		
		
	}



	public virtual void showMainMenu (){
		bool x=true;
		GUI.skin=villainSkin;
	

		//Mouse Cursor on Main Menu
		Screen.showCursor=true;

		//Show Menu
		//StartButton
		GUI.SetNextControlName("StartGame");
		// A nonzero Start axis also triggers this, and in either case nothing happens while the
		// name is empty.
		if ((GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+110,240,35),"Start",GUI.skin.GetStyle("Button")))||Input.GetAxis("Start")!=0){
			if (playerName!=string.Empty){
				Application.LoadLevel(nextLevel);
				Screen.showCursor=false;
			}
		}
		
		//Change Name Button
		GUI.SetNextControlName("ChangeName");
		// One button with two roles: when the field is hidden it reopens it, and when the field is
		// shown it rolls a new random name.
		if ((GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+150,240,35),nameButton,GUI.skin.GetStyle("Button")))){
			if (nameField==false){
				nameField=true;
				nameButton="RandomName";
			}
			else if (nameField==x){randomName();}
		}

		
		//Settings Button
		GUI.SetNextControlName("Settings");
		// Toggles between the native resolution stored in Awake and an 800 by 600 window.
		if (GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+190,240,35),"Fullscreen")){
			if (fullScreen==false){
				Screen.SetResolution(ScreenWidth,ScreenHeight,true);
				fullScreen=true;
			}
			else{
				Screen.SetResolution(800,600,false);
				fullScreen=false;
			}
		}



		//ControlsButton
		GUI.SetNextControlName("Controls");
		if (GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+230,240,35),"View Controls",GUI.skin.GetStyle("Button"))){
			Application.LoadLevel("Controls");
		}


		//HighscoreButton ("Backup")
		GUI.SetNextControlName("Highscore");
		if (GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+270,240,35),highscoreButton,GUI.skin.GetStyle("Button"))){
			Application.LoadLevel("Highscore");
		}


		//End Button
		GUI.SetNextControlName("Quit");
		if ((GUI.Button(new Rect(Screen.width*.5f-120,Screen.height*.3f+310,240,35),"Quit",GUI.skin.GetStyle("Button")))||Input.GetButtonDown("Exit")){
			Application.Quit();
		}



		//Keyboard and Joystick Support
		if ((selectedIndex==0)&&(Input.GetAxis("Confirm")!=0)&&(playerName!=string.Empty)){
			Application.LoadLevel(nextLevel);
			Screen.showCursor=false;
		}
		else if ((selectedIndex==1)&&(Input.GetAxis("Confirm")!=0)){
			if (nameField==false){
				nameField=true;
				nameButton="RandomName";
			}
			else if (nameField==x){randomName();}
		}
		else if ((selectedIndex==5)&&(Input.GetAxis("Confirm")!=0)){
			Application.Quit();
		}
		else if ((selectedIndex==7)&&(Input.GetAxis("Confirm")!=0)){
			if (playerName!=string.Empty){
				nameField=false;
				nameButton="Change Name";
				selectedIndex=0;
		}}
			
		//Show highscores
		if ((displayScore.enabled==x)&&(playerScore>=0)){
			displayScore.text="Your best score: "+playerScore;
		}


		// Focus follows selectedIndex through the names in menuOptions, so keyboard moves
		// highlight the matching button or field.
		GUI.FocusControl(menuOptions[selectedIndex]);		
	}

	//keyboard/joypad input
	public virtual int menuSelection (UnityScript.Lang.Array menuItems,int selectedItem,object direction){
		if (Equals(direction,"up")){
			if (selectedItem==0){
				selectedItem=menuItems.length-1;
			}
			else{
				selectedItem--;}}
		if (Equals(direction,"down")){
			if (selectedItem==menuItems.length-1){
				selectedItem=0;
			}
			else{
				selectedItem++;}}
		return selectedItem;
	}

	public virtual IEnumerator menuFunction (object mTime){
		if (joyDown==false){
			// Down arrow, Tab or a positive UpDown axis moves down. joyDown then blocks further
			// moves for mTime seconds, so a held axis repeats at that rate.
			if ((Input.GetKeyDown("down"))||(Input.GetAxis("UpDown")>0)||Input.GetKeyDown(KeyCode.Tab)){
				selectedIndex=menuSelection(menuOptions,selectedIndex,"down");
				joyDown=true;
				yield return new WaitForSeconds((float)mTime);
				joyDown=false;
		}}
		if (joyUp==false){
			// Works the same way for up, using the up arrow or a negative UpDown axis.
			if ((Input.GetKeyDown("up"))||(Input.GetAxis("UpDown")<0)){
				selectedIndex=menuSelection(menuOptions,selectedIndex,"up");
				joyUp=true;
				yield return new WaitForSeconds((float)mTime);
				joyUp=false;
		}}

		if (Input.GetButtonDown("Exit")){
			Application.Quit();}

	}

	/// <summary>
	/// Joins one word from each pool and the ID with no spaces. For example, "Fire", "Red",
	/// "Killer" and ID 42 give "FireRedKiller42". Integer Random.Range excludes its maximum, so
	/// every index stays in range and the ID runs from 1 to 9998.
	/// </summary>
	public virtual void randomName (){

		//Generate a random villainous name
		playerID=Random.Range(1,9999);

		playerName=(firstName[Random.Range(0,firstName.length)])+string.Empty+(middleName[Random.Range(0,middleName.length)])+(lastName[Random.Range(0,lastName.length)])+playerID;
		ownNameSet=true;
	}

	/// <summary>
	/// Loads the stored score and fills menuOptions with the control names in the index order that
	/// selectedIndex and the Confirm handling rely on.
	/// </summary>
	public virtual void Main (){
		playerScore=globalVars.playerScore;
		displayScore.enabled=true;
		menuOptions[0]="StartGame";
		menuOptions[1]="ChangeName";
		menuOptions[2]="Settings";
		menuOptions[3]="Controls";
		menuOptions[4]="Highscore";
		menuOptions[5]="Quit";
		menuOptions[6]="NameField";
		menuOptions[7]="ConfirmName";
	}


}
