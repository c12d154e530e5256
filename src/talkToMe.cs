/*
 * Runs a branching pre-level conversation drawn with immediate-mode GUI. showDialogue draws the
 * narrator line and three option buttons, and it turns a click or a Confirm press into oPressed.
 * dialogueChain runs each Update: it reads the pair of oPressed and choice, writes the next texts
 * and node code, and resets oPressed. After each step buttonsActive goes false and waitToAnswer
 * restores it a second later, which stops one Confirm press from running through several nodes.
 * Reaching node 44 sets dialogueFinished, after which StartGame or option 1 loads nextLevel. One
 * branch instead plays a timed loss sequence and returns to the main menu.
 */
using System;
using System.Collections;
using UnityEngine;

public class talkToMe : MonoBehaviour
{
    public int playerID;
    private static bool nameField = true;
    /// <summary>
    /// Read once, when the component is created, from the main menu's static name.
    /// </summary>
    private string playerName = mainMenu.playerName;
    public string nextLevel;
    public GUISkin villainSkin;
    public GUIText displayName;
    public static int playerCount = 1;

    private string narratorText;
    private string option1Text;
    private string option2Text;
    private string option3Text;
    /// <summary>
    /// Holds the option just chosen, 1 to 3, with 0 meaning none is pending. dialogueChain sets it
    /// back to 0 after each transition it takes.
    /// </summary>
    private int oPressed;
    /// <summary>
    /// The current conversation node. Codes mostly append the option digit to the parent's code (1
    /// → 12 → 121 → 1211). 0 is the opening and 44 the shared end node.
    /// </summary>
    private int choice;
    /// <summary>
    /// Gates only the Confirm axis; mouse clicks on the buttons are not checked against it.
    /// </summary>
    private bool buttonsActive = true;
    /// <summary>
    /// Set on every path into node 44. Update then lets StartGame load nextLevel.
    /// </summary>
    private bool dialogueFinished = false;

    void Start()
    {
        // Focus starts on the first option, which Confirm maps to oPressed 1.
        selectedIndex = 0;
        //Sets the current user display name
        nextLevel = globalVars.level2;
        displayName.text = "Player: " + playerName;
    }

    void OnGUI()
    {
        showDialogue();
    }

    /// <summary>
    /// Control names for GUI.FocusControl, indexed by selectedIndex. Main fills them, and they must
    /// match the SetNextControlName strings in showDialogue.
    /// </summary>
    private string[] menuOptions = new string[3];
    public int selectedIndex;
    /// <summary>
    /// Set while a menuFunction wait is running, so a held key or axis moves the selection once per
    /// wait rather than every frame.
    /// </summary>
    private bool joyUp = false;
    private bool joyDown = false;

    void Update()
    {
        bool myBool = true;
        // A new instance starts every frame; the joy flags decide whether this one moves the
        // selection.
        StartCoroutine(menuFunction(0.1f));
        dialogueChain();
        // Starts a one-second wait on each frame the buttons are inactive, and the first wait to
        // finish re-enables them.
        StartCoroutine(waitToAnswer(1));
        // StartGame loads the level only while dialogueFinished is true.
        if (Input.GetAxis("StartGame") != 0)
            if (dialogueFinished == myBool)
            {
                Application.LoadLevel(nextLevel);
            }
        if (Input.GetAxis("Exit") != 0)
        {
            Application.LoadLevel("mainMenu");
        }
    }

    public void showDialogue()
    {
        bool myBool = true;
        // myBool is always true, so each Confirm check below requires buttonsActive to be true.
        GUI.skin = villainSkin;

        // Layout is an 800-wide column centred horizontally at 30% of screen height. On a
        // 1920×1080 screen x is 560, the label sits at y 324 and the buttons at 514, 554 and 594.
        GUI.Label(new Rect((Screen.width * 0.5f) - 400, Screen.height * 0.3f, 800, 30), narratorText, GUI.skin.GetStyle("Label"));

        GUI.SetNextControlName("option1");
        if (GUI.Button(new Rect((Screen.width * 0.5f) - 400, Screen.height * 0.3f + 190, 800, 35), option1Text, GUI.skin.GetStyle("Button")))
        {
            // Clicking empties all three labels at once, so no stale option stays visible before
            // dialogueChain writes the next node.
            clearOptions();
            oPressed = 1;
        }
        GUI.SetNextControlName("option2");
        if (GUI.Button(new Rect((Screen.width * 0.5f) - 400, Screen.height * 0.3f + 230, 800, 35), option2Text, GUI.skin.GetStyle("Button")))
        {
            clearOptions();
            oPressed = 2;
        }
        GUI.SetNextControlName("option3");
        if (GUI.Button(new Rect((Screen.width * 0.5f) - 400, Screen.height * 0.3f + 270, 800, 35), option3Text, GUI.skin.GetStyle("Button")))
        {
            clearOptions();
            oPressed = 3;
        }

        // Confirm maps selectedIndex 0, 1 and 2 to options 1, 2 and 3.
        if (selectedIndex == 0 && Input.GetAxis("Confirm") != 0 && buttonsActive == myBool)
        {
            oPressed = 1;
        }
        else if (selectedIndex == 1 && Input.GetAxis("Confirm") != 0 && buttonsActive == myBool)
        {
            oPressed = 2;
        }
        else if (selectedIndex == 2 && Input.GetAxis("Confirm") != 0 && buttonsActive == myBool)
        {
            oPressed = 3;
        }

        // Gives keyboard focus to the button whose control name sits at selectedIndex.
        GUI.FocusControl(menuOptions[selectedIndex]);
    }

    public int menuSelection(UnityScript.Lang.Array menuItems, int selectedItem, object direction)
    {
        // Wraps around: with three items, up from 0 gives 2 and down from 2 gives 0. Any other
        // direction returns selectedItem unchanged.
        if (Equals(direction, "up"))
            if (selectedItem == 0)
                selectedItem = menuItems.length - 1;
            else
                selectedItem--;

        if (Equals(direction, "down"))
            if (selectedItem == menuItems.length - 1)
                selectedItem = 0;
            else
                selectedItem++;

        return selectedItem;
    }

    public IEnumerator menuFunction(object mTime)
    {
        // The down key, Tab or a positive UpDown axis move down. The 0.1 s wait passed from Update
        // keeps a held axis to about ten steps per second.
        if (joyDown == false)
            if (Input.GetKeyDown("down") || Input.GetAxis("UpDown") > 0 || Input.GetKeyDown(KeyCode.Tab))
            {
                selectedIndex = menuSelection(menuOptions, selectedIndex, "down");
                joyDown = true;
                // The yield suspends only this instance, so its up check below runs after the wait
                // ends.
                yield return new WaitForSeconds(Convert.ToSingle(mTime));
                joyDown = false;
            }

        if (joyUp == false)
            if (Input.GetKeyDown("up") || Input.GetAxis("UpDown") < 0)
            {
                selectedIndex = menuSelection(menuOptions, selectedIndex, "up");
                joyUp = true;
                yield return new WaitForSeconds(Convert.ToSingle(mTime));
                joyUp = false;
            }

        // Update also checks Exit, so either path returns to the main menu.
        if (Input.GetAxis("Exit") != 0)
        {
            Application.LoadLevel("mainMenu");
        }
    }

    public void dialogueChain()
    {
        // This is a separate if, not part of the chain below. While nothing is chosen at node 0,
        // it rewrites the opening texts every frame.
        if (oPressed == 0 && choice == 0)
        {
            narratorText = "Hello " + playerName + ", welcome to your dream. I am your conscience and I will guide you through this experience.";
            option1Text = "So what happens now?";
            option2Text = "I am a mighty villain! I don't have a conscience!";
            option3Text = "Booring.";
        }

        // Each branch matches one pair of option and node. It writes the reply and new options,
        // sets the next node and zeroes oPressed so it fires once. Pairs with no branch leave the
        // node and texts as they are.
        if (oPressed == 1 && choice == 0)
        {
            buttonsActive = false;
            narratorText = "Now you will see the breadth of your heinous crimes. You will shivver and scream and cry like a baby.";
            choice = 1;
            option1Text = "Silence! I will kill you.";
            option2Text = "Hmm no. I choose to wake up.";
            option3Text = "Go on already.";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 1)
        {
            buttonsActive = false;
            narratorText = "Sorry. I am an imaginary construct and cannot be killed. Unlike you, I am essentially immortal.";
            choice = 11;
            option1Text = "I will still kill you and burn your bones!";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }


        else if (oPressed == 1 && choice == 11)
        {
            buttonsActive = false;
            narratorText = "I don't have bones.";
            choice = 111;
            option1Text = "I will infuse you into an artificial body just to be able to kill you!";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 111)
        {
            buttonsActive = false;
            narratorText = "Hmm that sounds like a lot of work. Why don't you save it for later and just start playing now?";
            choice = 44;
            option1Text = "Press SPACE to start.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            // Every branch that moves to node 44 also sets dialogueFinished.
            dialogueFinished = true;
        }


        else if (oPressed == 2 && choice == 1)
        {
            buttonsActive = false;
            narratorText = "This is not a dream.";
            choice = 12;
            option1Text = "That's exactly what you would say if it was!";
            option2Text = "I don't believe you. I'm pinching myself really hard now!";
            option3Text = "Oh. Damn. Can we start now?";
            oPressed = 0;
        }


        else if (oPressed == 1 && choice == 12)
        {
            buttonsActive = false;
            narratorText = "Yup.";
            choice = 121;
            option1Text = "So I can wake up?";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }

        else if (oPressed == 1 && choice == 121)
        {
            buttonsActive = false;
            narratorText = "Nope";
            choice = 1211;
            option1Text = "So can I start whatever this is now?";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }

        else if (oPressed == 1 && choice == 1211)
        {
            buttonsActive = false;
            narratorText = "Sure. Just press SPACE.";
            choice = 44;
            option1Text = "Press SPACE to start.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }


        else if (oPressed == 2 && choice == 12)
        {
            buttonsActive = false;
            narratorText = "That looked like it hurt. Want a band aid?";
            choice = 1221;
            option1Text = "I am the greatest villain in the world, I don't need a puny band aid!";
            option2Text = "Yes please!";
            option3Text = "";
            oPressed = 0;
        }


        else if (oPressed == 1 && choice == 1221)
        {
            buttonsActive = false;
            narratorText = "That's what they all say. But okay. ";
            choice = 44;
            option1Text = "Press SPACE to continue.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }


        else if (oPressed == 2 && choice == 0)
        {
            buttonsActive = false;
            narratorText = " I'm a freelancer. Your subconcious just hired me.";
            choice = 2;
            option1Text = "Go on already.";
            option2Text = "Well, you're fired!";
            option3Text = "Oh I hate that subconcious!";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 2)
        {
            buttonsActive = false;
            narratorText = "Impatient are we? Don't worry we'll start right after these commercials.";
            choice = 44;
            option1Text = "Press SPACE to start.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }
        else if (oPressed == 2 && choice == 2)
        {
            buttonsActive = false;
            narratorText = "If you do that, I'm going to sue you.";
            choice = 22;
            option1Text = "Please don't!";
            option2Text = "Then I will just kill you.";
            option3Text = "So sue me!";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 22)
        {
            buttonsActive = false;
            narratorText = "Sissy!";
            choice = 44;
            option1Text = "Press SPACE to continue.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }
        else if (oPressed == 2 && choice == 22)
        {
            buttonsActive = false;
            narratorText = "Sorry. I am an immaterial construct and cannot be killed. Unlike you, I am essentially immortal.";
            // Rejoins the node-11 path of the first branch, so both routes lead to the same
            // ending.
            choice = 11;
            option1Text = "I will still kill you and burn your bones!";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }
        else if (oPressed == 3 && choice == 22)
        {
            buttonsActive = false;
            narratorText = "Okay.";
            // Node 223 has no branch and no options; the coroutine started here drives the rest.
            choice = 223;
            option1Text = "";
            option2Text = "";
            option3Text = "";
            StartCoroutine(youveBeenSued());
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 666)
        {
            buttonsActive = false;
            narratorText = "";
            choice = 666;
            option1Text = "";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }
        else if (oPressed == 3 && choice == 0)
        {
            buttonsActive = false;
            narratorText = "Boredom is part of the user experience.";
            choice = 3;
            option1Text = "So go on already.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 3)
        {
            buttonsActive = false;
            narratorText = "If you will please be patient for a little longer, we will be serving refreshments in a minute.";
            choice = 31;
            option1Text = "Booring";
            option2Text = "I don't need refreshments, I am refreshed.";
            option3Text = "All right, that's enough. Start already.";
            oPressed = 0;
        }
        else if (oPressed == 1 && choice == 31)
        {
            buttonsActive = false;
            narratorText = "";
            choice = 44;
            option1Text = "Press SPACE to start.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }
        else if (oPressed == 1 && choice == 311)
        {
            buttonsActive = false;
            narratorText = "";
            choice = 3111;
            option1Text = "";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
        }

        else if (oPressed == 2 && choice == 31)
        {
            buttonsActive = false;
            narratorText = "You do look a little tired.";
            // Both options offered at node 312 lead to the same end text.
            choice = 312;
            option1Text = "I assure you. I'm wide awake!";
            option2Text = "I'm so fit I could jump over a fence!";
            option3Text = "";
            oPressed = 0;
        }

        else if (oPressed == 1 && choice == 312)
        {
            buttonsActive = false;
            narratorText = "Really? Prove it!";
            choice = 44;
            option1Text = "Press SPACE to jump.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }

        else if (oPressed == 2 && choice == 312)
        {
            buttonsActive = false;
            narratorText = "Really? Prove it!";
            choice = 44;
            option1Text = "Press SPACE to jump.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }

        else if (oPressed == 3 && choice == 31)
        {
            buttonsActive = false;
            narratorText = "Okay.";
            choice = 44;
            option1Text = "Please press SPACE to start.";
            option2Text = "";
            option3Text = "";
            oPressed = 0;
            dialogueFinished = true;
        }

        else if (oPressed == 1 && choice == 44)
        {
            buttonsActive = false;
            // At node 44 option 1 loads the next level, so Confirm or a click works as well as
            // StartGame.
            Application.LoadLevel(nextLevel);

        }
    }

    public IEnumerator youveBeenSued()
    {
        // Shows four narrator lines held for 3, 4, 4 and 4 seconds, then loads the main menu 15
        // seconds after starting.
        narratorText = "You've been sued. All your assets have been confiscated.";
        yield return new WaitForSeconds(3);
        narratorText = "Without money, no lawyer will help you, you cannot bribe judge nor jury. You are imprisoned for life for your crimes.";
        yield return new WaitForSeconds(4);
        narratorText = "Congratulations, this is the ONLY way to loose this game, so good job on that, looser!";
        yield return new WaitForSeconds(4);
        narratorText = "You lost. (Press ESC to return to main menu and restart)";
        yield return new WaitForSeconds(4);
        Application.LoadLevel("mainMenu");
    }


    public void clearOptions()
    {
        option1Text = "";
        option2Text = "";
        option3Text = "";
    }

    public void moveFocus(int range)
    {
        // Integer Random.Range excludes the max, so a range of 3 gives 1 or 2. The result is kept
        // only when it differs from oPressed.
        int newFocus = UnityEngine.Random.Range(1, range);
        if (newFocus != oPressed)
            selectedIndex = newFocus;
    }

    public void commercials()
    {
        // Random.Range(1, 3) on ints returns 1 or 2.
        int which = UnityEngine.Random.Range(1, 3);
        if (which == 1)
            narratorText = "Are your teeth shiny and new? /n Get your teeth yellowed now, like a true villain!";
        else if (which == 2)
            narratorText = "";
        else if (which == 3)
            narratorText = "This message was brought to you by";

    }

    public IEnumerator waitToAnswer(object wTime)
    {
        // Acts only while the buttons are inactive; after wTime seconds Confirm is accepted again.
        if (buttonsActive == false)
        {
            yield return new WaitForSeconds(Convert.ToSingle(wTime));
            buttonsActive = true;
        }
    }

    public void Main()
    {
        // Until these are set, the array entries are null.
        menuOptions[0] = "option1";
        menuOptions[1] = "option2";
        menuOptions[2] = "option3";
    }
}
