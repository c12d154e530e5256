/// <summary>
/// Runs the in-game HUD for a bullet the player steers, writing time, speed, scores and messages
/// into GUIText fields and drawing a vertical bar for the violence value. Start sets up the
/// countdown, a timed intro and the bar textures. Each Update drains and clamps violence, caps the
/// player's speed and checks the exit key. Countdown ticks once a second and loads EndScreen when
/// time runs out. The intro, the brake-boost hint and the goat notice all write to the same message
/// line, so the last writer is shown.
/// </summary>
[System.Serializable]public class BulletGameHud:UnityEngine.MonoBehaviour{
public UnityEngine.GUIText timeGUI;
public UnityEngine.GUIText speedGUI;
public UnityEngine.GUIText scoreGUI;
public UnityEngine.GUIText scoreGUIBlue;
public UnityEngine.GUIText scoreGUIRed;
public UnityEngine.GUIText messageGUI;
public UnityEngine.GUIText playerNameGUI;
public int seconds;
[System.NonSerialized]public static bool goatTextShown;
public UnityEngine.GameObject myPlayer;
private bool brakeBoost;
private float maxForward;
public UnityEngine.Rect box;
private UnityEngine.Texture2D background;
private UnityEngine.Texture2D foreground;
public float violence;
public int maxViolence;
public BulletGameHud(){
// Countdown subtracts before comparing, so 367 ends the round after 367 one-second ticks.
seconds=367;
maxForward=200f;
box=new UnityEngine.Rect(10f, 10f, 20f, 100f);
violence=50f;
maxViolence=100;
}
public virtual void Start(){
timeGUI.text="Time left: "+seconds.ToString()+" s";
InvokeRepeating("Countdown", 1f, 1f);
messageGUI.text=string.Empty;
playerNameGUI.text=mainMenu.playerName;
StartCoroutine(introMessage());
// One-pixel textures that OnGUI stretches; Apply uploads the set pixel, without which the colour
// would not show.
background=new UnityEngine.Texture2D(1, 1, UnityEngine.TextureFormat.RGB24, false);
foreground=new UnityEngine.Texture2D(1, 1, UnityEngine.TextureFormat.RGB24, false);
background.SetPixel(0, 0, UnityEngine.Color.black);
foreground.SetPixel(0, 0, UnityEngine.Color.red);
background.Apply();
foreground.Apply();
StartCoroutine(this.trackPlayer());
}
public virtual void OnGUI(){
speedGUI.text="Speed: "+myPlayer.rigidbody.velocity.magnitude.ToString()+" m/s";
scoreGUI.text="Score: "+globalVars.playerScore;
scoreGUIBlue.text="Dead Red Kitties: "+placeEnemies.redCount;
scoreGUIRed.text="Dead Blue Kitties: "+placeEnemies.blueCount;
UnityEngine.GUI.BeginGroup(box);
UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, box.width, box.height), background, UnityEngine.ScaleMode.StretchToFill);
// Red fill height scales with violence: with the 100-pixel box and violence 50 of 100 it is 50
// pixels, drawn from the group's top.
UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, box.width, box.height*violence/maxViolence), foreground, UnityEngine.ScaleMode.StretchToFill);
UnityEngine.GUI.EndGroup();
}
public virtual void Update(){
bool x=true;
violenceLevel();
StartCoroutine(gameMessages());
if(!(violence>=0))violence=0f;
if(!(violence<=maxViolence))violence=maxViolence;
if(UnityEngine.Input.GetKeyDown("space")&&brakeBoost==x)violence=0f;
// Caps speed at maxForward; since violenceLevel tests with >=, reaching this cap is enough to
// enable the brake boost.
myPlayer.rigidbody.velocity=UnityEngine.Vector3.ClampMagnitude(myPlayer.rigidbody.velocity, maxForward);
if(UnityEngine.Input.GetAxis("Exit")!=0)UnityEngine.Application.LoadLevel("EndScreen");
}
public virtual System.Collections.IEnumerator trackPlayer(){
int i=0;
while(i<10000){
UnityEngine.Debug.Log("Player height: "+myPlayer.transform.position.y);
UnityEngine.Debug.Log("Player Speed: "+myPlayer.rigidbody.velocity);
yield return new UnityEngine.WaitForSeconds(1f);
i+=1;
}
}
public virtual void violenceLevel(){
// Falls by deltaTime each frame, about one unit per second.
violence-=UnityEngine.Time.deltaTime;
if(myPlayer.rigidbody.velocity.magnitude>=maxForward)brakeBoost=true;
}
public virtual System.Collections.IEnumerator gameMessages(){
bool x=true;
if(brakeBoost==x)messageGUI.text="Brake Boost available, press SPACE to break";
if(placeEnemies.killedGoat==x&&goatTextShown==x){
messageGUI.text="You killed the goat!";
// Holds the goat notice five seconds, then clears the flag so it is not shown again until it is
// set true again.
yield return new UnityEngine.WaitForSeconds(5f);
goatTextShown=false;
messageGUI.text=string.Empty;
}
}
public virtual System.Collections.IEnumerator introMessage(){
messageGUI.text="Your mind has been infused into a bullet.";
yield return new UnityEngine.WaitForSeconds(2f);
messageGUI.text="Steer it with WASD or Arrows.";
yield return new UnityEngine.WaitForSeconds(5f);
messageGUI.text="Oh no! Kitties everywhere! Kill them!";
enableGUI();
yield return new UnityEngine.WaitForSeconds(5f);
messageGUI.text=string.Empty;
}
public virtual void enableGUI(){
timeGUI.enabled=true;
speedGUI.enabled=true;
scoreGUI.enabled=true;
scoreGUIBlue.enabled=true;
scoreGUIRed.enabled=true;
playerNameGUI.enabled=true;
}
public virtual void Countdown(){
// Only an exact hit of zero stops the repeat and ends the level.
if((seconds-=1)==0){
CancelInvoke("Countdown");
UnityEngine.Application.LoadLevel("EndScreen");
}
timeGUI.text="Time left: "+seconds.ToString()+" s";
}
public virtual void Main(){
// Hides the HUD texts; enableGUI shows them again when the intro reaches its third message.
timeGUI.enabled=false;
speedGUI.enabled=false;
scoreGUI.enabled=false;
scoreGUIBlue.enabled=false;
scoreGUIRed.enabled=false;
playerNameGUI.enabled=false;
}
}
