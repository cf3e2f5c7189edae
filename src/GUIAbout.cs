/*
 * Draws the about and unlock screen and checks an entered email and key code. OnGUI picks one of
 * three layouts from the shared static state unlocked and koins: a thank-you view, a preview on
 * the dashboard player, or an entry form. Pressing Unlock checks field lengths, stores a platform
 * label in theplatform and compares the key with two codes from generatePassword. It then either
 * unlocks the dashboard player locally or reads the machine address and starts checkRegister.
 * checkRegister and the two registration coroutines post forms, write their outcome into theresult
 * and messageString, and set unlocked, koins and the saved preferences that the next OnGUI frame
 * reads.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class GUIAbout : MonoBehaviour
{
    public static string AsciiChars = "                                 ! #$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[ ]^_`abcdefghijklmnopqrstuvwxyz{|}~ ";
    /// <summary>
    /// Starts as the placeholder Email, whose five characters fail the six-character minimum
    /// checked under Unlock, so the default alone is never accepted.
    /// </summary>
    public string emailString;
    /// <summary>
    /// Starts as Key Code; being non-empty it lets the Unlock button draw, but its eight characters
    /// fail the thirty-character minimum.
    /// </summary>
    public string keycodeString;
    /// <summary>
    /// Status line drawn above the email field; the Unlock handler and the coroutines overwrite it
    /// with their outcome.
    /// </summary>
    public string messageString;
    public GUIStyle CustomTextBox;
    public GUIStyle CustomText;
    public Texture2D Title;
    public MovieTexture VideoLogo;
    /// <summary>
    /// Held as object and read through RuntimeServices.ToBool in OnGUI; set true by a license or
    /// dashboard unlock and false on the coin path, where koins decides access instead.
    /// </summary>
    public static object unlocked;
    /// <summary>
    /// Label chosen in the Unlock handler from Application.platform; getMacAddress and both
    /// registration forms read it, so it must be set before they run.
    /// </summary>
    public static object theplatform;
    /// <summary>
    /// Filled by getMacAddress just before checkRegister starts; a server reply equal to it means
    /// this machine is the one bound to the key.
    /// </summary>
    public static object themacaddress;
    /// <summary>
    /// Coin balance taken from the server reply; any value above zero shows the thank-you view even
    /// while unlocked is false.
    /// </summary>
    public static int koins;
    public static object coincharged;
    public static string themaddress = "http://www.studio.example/registration/SQLCheck.php";
    public static string thepaddress = "http://www.studio.example/registration/PPPCheck.php";
    public static string thesaddress = "http://www.studio.example/registration/PPPSubs.php";
    /// <summary>
    /// Text of the about label drawn near the end of OnGUI; every layout branch reassigns it each
    /// frame.
    /// </summary>
    public object theabouttext;
    /// <summary>
    /// Upward pixel offset of that label, unboxed as an int when drawn.
    /// </summary>
    public object textposition;
    /// <summary>
    /// Outcome of the last server call: null when a request succeeded but returned no data, Error
    /// on a network error, otherwise the reply or its parsed status field.
    /// </summary>
    public object theresult;
    /// <summary>
    /// Set by pressing r on the dashboard player; while true the preview is replaced by the entry
    /// form, until ResetFields clears it.
    /// </summary>
    public bool RegisterWidget;

    public GUIAbout()
    {
        this.ResetFields();
    }

    /// <summary>
    /// Restores the field placeholders, clears the status line and returns the dashboard player to
    /// preview mode.
    /// </summary>
    internal void ResetFields()
    {
        this.emailString = "Email";
        this.keycodeString = "Key Code";
        this.messageString = string.Empty;
        this.RegisterWidget = false;
    }

    /// <summary>
    /// Puts the passed string into the status line shown above the fields, not into the email
    /// field.
    /// </summary>
    public void _PasteEmailCallback(string pref_string)
    {
        this.messageString = pref_string;
    }

    /// <summary>
    /// Coroutine started by the Unlock handler once the key matched one of the two generated codes.
    /// A key equal to the code made with the coin seed takes the coin path against thepaddress; any
    /// other key takes the license path against themaddress. Each path posts the key, retries once
    /// when no data came back, then maps theresult to a message and saves the credentials.
    /// </summary>
    public IEnumerator checkRegister()
    {
        string theKeycode = generatePassword(this.emailString, "PayPerPlay");
        if (theKeycode == this.keycodeString)
        {
            // coinCount stays 0 unless a reply is parsed, and koins is cleared until the outcome
            // is known.
            int coinCount = 0;
            koins = 0;
            WWWForm form = new WWWForm();
            form.AddField("id", "null");
            form.AddField("Key", this.keycodeString);
            WWW www = new WWW(thepaddress, form);
            yield return www;
            if (www.error != null)
            {
                this.messageString = "You need to be connected to the Internet to register your license.";
                this.theresult = "Error";
            }
            else
            {
                string data = www.data;
                this.theresult = data;
                if ((data != null) && (data != string.Empty))
                {
                    // The reply loses each <br and is split on >, so field one is the status and
                    // field two the coin count. Example: a<br>Unassigned<br>5 becomes
                    // a>Unassigned>5, giving theresult Unassigned and coinCount 5.
                    string[] splitResult = data.Replace("<br", string.Empty).Split('>');
                    this.theresult = splitResult[1];
                    coinCount = UnityBuiltins.parseInt(splitResult[2]);
                }
            }
            // Errors set Error, so null here means only that the request returned null data; the
            // same form is posted once more after two seconds.
            if (this.theresult == null)
            {
                yield return new WaitForSeconds(2f);
                www = new WWW(thepaddress, form);
                yield return www;
                if (www.error != null)
                {
                    this.messageString = "You need to be connected to the Internet to register your license.";
                    this.theresult = "Error";
                }
                else
                {
                    string data = www.data;
                    this.theresult = data;
                    if ((data != null) && (data != string.Empty))
                    {
                        string[] splitResult = data.Replace("<br", string.Empty).Split('>');
                        this.theresult = splitResult[1];
                        coinCount = UnityBuiltins.parseInt(splitResult[2]);
                    }
                }
            }
            // Still null after the retry: the user is asked to try again and nothing is saved.
            if (this.theresult == null)
            {
                MonoBehaviour.print(this.theresult);
                this.messageString = "Please wait one second and try again.";
            }
            // An empty reply means the server does not know this key.
            if (object.Equals(this.theresult, string.Empty))
            {
                this.messageString = "This license is not registered as a previous purchase.";
            }
            // Unassigned means no machine holds the key yet: PPPRegistration is started to bind it
            // to this platform and address, and the credentials and coin balance are stored.
            if (object.Equals(this.theresult, "Unassigned"))
            {
                this.StartCoroutine(this.PPPRegistration());
                if (!object.Equals(this.theresult, "Error"))
                {
                    unlocked = false;
                    koins = coinCount;
                    PlayerPrefsx.SetString("Email", this.emailString);
                    PlayerPrefsx.SetString("KeyCode", this.keycodeString);
                    // A balance below one clears koins, so OnGUI keeps showing the form with this
                    // message.
                    if (coinCount < 1)
                    {
                        this.messageString = "Your game coins are finished. Please visit www.studio.example to purchase some more.";
                        koins = 0;
                    }
                }
            }
            // A reply equal to this machine's address means the key is already bound here, so
            // credentials and coins are restored without registering again.
            if (object.Equals(this.theresult, themacaddress))
            {
                unlocked = false;
                koins = coinCount;
                PlayerPrefsx.SetString("Email", this.emailString);
                PlayerPrefsx.SetString("KeyCode", this.keycodeString);
                if (coinCount < 1)
                {
                    this.messageString = "Your game coins are finished. Please visit www.studio.example to purchase some more.";
                    koins = 0;
                }
            }
            // Any remaining non-empty reply is read as the address of a different machine.
            if ((!object.Equals(this.theresult, "Error") && (this.theresult != null)) && (!object.Equals(this.theresult, themacaddress) && !object.Equals(this.theresult, string.Empty) && !object.Equals(this.theresult, "Unassigned")))
            {
                this.messageString = "There is another computer registered with this license.";
            }
        }
        else
        {
            // License path: the same request with an added Game field, the same retry and outcome
            // checks, but the reply is used whole without splitting, and success sets unlocked to
            // true.
            WWWForm form = new WWWForm();
            form.AddField("id", "null");
            form.AddField("Game", "MacPinball");
            form.AddField("Key", this.keycodeString);
            WWW www = new WWW(themaddress, form);
            yield return www;
            if (www.error != null)
            {
                this.messageString = "You need to be connected to the Internet to register your Game.";
                this.theresult = "Error";
            }
            else
            {
                this.theresult = www.data;
            }
            if (this.theresult == null)
            {
                yield return new WaitForSeconds(2f);
                www = new WWW(themaddress, form);
                yield return www;
                if (www.error != null)
                {
                    this.messageString = "You need to be connected to the Internet to register your Game.";
                    this.theresult = "Error";
                }
                else
                {
                    this.theresult = www.data;
                }
            }
            if (this.theresult == null)
            {
                MonoBehaviour.print(this.theresult);
                this.messageString = "Please wait one second and try again.";
            }
            if (object.Equals(this.theresult, string.Empty))
            {
                this.messageString = "This license is not registered as a previous purchase.";
            }
            if (object.Equals(this.theresult, "Unassigned"))
            {
                this.StartCoroutine(this.gameRegistration());
                if (!object.Equals(this.theresult, "Error"))
                {
                    unlocked = true;
                    PlayerPrefsx.SetString("Email", this.emailString);
                    PlayerPrefsx.SetString("KeyCode", this.keycodeString);
                }
            }
            if (object.Equals(this.theresult, themacaddress))
            {
                unlocked = true;
                PlayerPrefsx.SetString("Email", this.emailString);
                PlayerPrefsx.SetString("KeyCode", this.keycodeString);
            }
            if ((!object.Equals(this.theresult, "Error") && (this.theresult != null)) && (!object.Equals(this.theresult, themacaddress) && !object.Equals(this.theresult, string.Empty)))
            {
                if (!object.Equals(this.theresult, "Unassigned"))
                {
                    this.messageString = "There is another computer registered with this license.";
                }
            }
        }
    }

    /// <summary>
    /// Binds the key to this machine by posting the platform label and address; the reply replaces
    /// theresult, or Error and a message are set on failure. The casts expect theplatform and
    /// themacaddress to hold strings.
    /// </summary>
    public IEnumerator gameRegistration()
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "null");
        form.AddField("Game", "MacPinball");
        form.AddField("OS", (string) theplatform);
        form.AddField("Key", this.keycodeString);
        form.AddField("MAC", (string) themacaddress);
        WWW www = new WWW("http://www.studio.example/registration/SQLMod.php", form);
        yield return www;
        if (www.error != null)
        {
            this.messageString = "You need to be connected to the Internet to register your Game.";
            this.theresult = "Error";
        }
        else
        {
            this.theresult = www.data;
        }
    }

    /// <summary>
    /// Coin-path counterpart of gameRegistration: the same fields without Game, posted to its own
    /// endpoint, with its own failure message.
    /// </summary>
    public IEnumerator PPPRegistration()
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "null");
        form.AddField("OS", (string) theplatform);
        form.AddField("Key", this.keycodeString);
        form.AddField("MAC", (string) themacaddress);
        WWW www = new WWW("http://www.studio.example/registration/PPPMod.php", form);
        yield return www;
        if (www.error != null)
        {
            this.messageString = "You need to be connected to the Internet to finish the registration.";
            this.theresult = "Error";
        }
        else
        {
            this.theresult = www.data;
        }
    }

    /// <summary>
    /// Runs a system command and cuts the 17 characters of the first hardware address, six
    /// two-digit hex pairs and five separators, out of its output. On the two Windows labels it
    /// reads ipconfig /all and starts 37 characters after where Physical Address begins; elsewhere
    /// it reads ifconfig en0 and starts 6 past ether, which is one past the five letters and the
    /// space after them.
    /// </summary>
    public static string getMacAddress()
    {
        string winText;
        if (object.Equals(theplatform, "Windows") || object.Equals(theplatform, "Windows - Web"))
        {
            winText = Shell.shell("ipconfig", "/all");
            return (winText = winText.Substring(winText.IndexOf("Physical Address") + 37, 17));
        }
        string text = Shell.shell("/sbin/ifconfig", "en0");
        return (winText = text.Substring(text.IndexOf("ether") + 6, 17));
    }

    /// <summary>
    /// Yields one frame at a time until PlayerPrefsx reports it has loaded, then ends; nothing else
    /// runs here.
    /// </summary>
    public IEnumerator Start()
    {
        while (!PlayerPrefsx.loaded)
        {
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Runs on every GUI event, so each branch redraws its controls and reassigns textposition and
    /// theabouttext every time; the first matching branch wins, in the order unlocked or coins,
    /// dashboard preview, entry form.
    /// </summary>
    public void OnGUI()
    {
        GUIStyle customTextBox;
        GUIStyle customLabel;
        // Only on the dashboard player does r switch from the preview to the entry form.
        if (UnityEngine.Input.GetKeyDown("r") && (UnityEngine.Application.platform == RuntimePlatform.OSXDashboardPlayer))
        {
            this.RegisterWidget = true;
        }
        if (RuntimeServices.ToBool(unlocked) || (koins > 0))
        {
            // The logo box is 512 pixels square and centred horizontally: on a 1024-wide screen
            // its left edge is 512 - 256 = 256.
            GUI.Box(new Rect((UnityEngine.Screen.width / 2) - 256, (UnityEngine.Screen.height / 2) - 350, 512f, 512f), this.VideoLogo);
            this.VideoLogo.loop = true;
            this.VideoLogo.Play();
            this.textposition = 0;
            if (koins > 0)
            {
                GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 40, (UnityEngine.Screen.height / 2) - 300, 350f, 50f), koins + " game coins");
            }
            this.theabouttext = "Thank you for supporting our developing efforts.\n\nWrite any comments to info@studio.example.\n\n\nFind more games and information at www.studio.example.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
        }
        else if ((UnityEngine.Application.platform == RuntimePlatform.OSXDashboardPlayer) && !this.RegisterWidget)
        {
            GUI.Box(new Rect((UnityEngine.Screen.width / 2) - 256, (UnityEngine.Screen.height / 2) - 350, 512f, 512f), this.VideoLogo);
            this.VideoLogo.loop = true;
            this.VideoLogo.Play();
            this.textposition = 10;
            this.theabouttext = "If you enjoy this widget preview, we recommend to download the full game application with more features to explore.\n\nWrite any comments to info@studio.example.\n\n\nFind more games and information.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
            if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 40, 70f, 20f), "Download"))
            {
                UnityEngine.Application.OpenURL("http://www.studio.example/MacPinball/downloads/MacOSX/MacPinball.zip");
            }
        }
        else
        {
            customTextBox = this.CustomTextBox;
            customLabel = this.CustomText;
            GUI.Box(new Rect((UnityEngine.Screen.width / 2) - 256, (UnityEngine.Screen.height / 2) - 325, 512f, 512f), new GUIContent(this.Title));
            GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 155, (UnityEngine.Screen.height / 2) - 150, 100f, 20f), "Email", customLabel);
            this.emailString = GUI.TextField(new Rect((UnityEngine.Screen.width / 2) - 155, (UnityEngine.Screen.height / 2) - 130, 300f, 20f), this.emailString, customTextBox);
            GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 155, (UnityEngine.Screen.height / 2) - 80, 100f, 20f), "Key Code", customLabel);
            this.keycodeString = GUI.TextField(new Rect((UnityEngine.Screen.width / 2) - 155, (UnityEngine.Screen.height / 2) - 60, 300f, 20f), this.keycodeString, customTextBox);
            GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 155, (UnityEngine.Screen.height / 2) - 200, 350f, 50f), this.messageString);
            // The button is drawn only while a key code is entered, so clearing the field hides
            // it.
            if ((this.keycodeString != string.Empty) && GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) - 10, 70f, 20f), "Unlock"))
            {
                // Requires at least 6 characters of email and 30 of key code before any key check
                // runs.
                if ((this.emailString.Length < 6) || (this.keycodeString.Length < 30))
                {
                    this.messageString = "Please fill in each field with a valid email address and key code.";
                }
                else
                {
                    // Platforms not listed here leave theplatform as it was, which is null if it
                    // was never set.
                    if (UnityEngine.Application.platform == RuntimePlatform.OSXEditor)
                    {
                        theplatform = "Mac OS X - Editor";
                    }
                    if (UnityEngine.Application.platform == RuntimePlatform.OSXWebPlayer)
                    {
                        theplatform = "Mac OS X - Web";
                    }
                    if (UnityEngine.Application.platform == RuntimePlatform.OSXPlayer)
                    {
                        theplatform = "Mac OS X";
                    }
                    if (UnityEngine.Application.platform == RuntimePlatform.OSXDashboardPlayer)
                    {
                        theplatform = "Mac OS X - Widget";
                    }
                    if (UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
                    {
                        theplatform = "Windows";
                    }
                    if (UnityEngine.Application.platform == RuntimePlatform.WindowsWebPlayer)
                    {
                        theplatform = "Windows - Web";
                    }
                    string keyCodeMac = generatePassword(this.emailString, "MacPinball");
                    string keyCodePPP = generatePassword(this.emailString, "PayPerPlay");
                    // The key must equal the code generated from the email with either seed;
                    // failing both rejects it and clears unlocked.
                    if ((keyCodeMac != this.keycodeString) && (keyCodePPP != this.keycodeString))
                    {
                        this.messageString = "Invalid Email or Key Code. Please check and try again.";
                        unlocked = false;
                    }
                    else if (object.Equals(theplatform, "Mac OS X - Widget"))
                    {
                        unlocked = true;
                        UnityEngine.Application.ExternalCall("widget.setPreferenceForKey", this.emailString, "Email");
                        UnityEngine.Application.ExternalCall("widget.setPreferenceForKey", this.keycodeString, "KeyCode");
                    }
                    else
                    {
                        // The address is read first because checkRegister compares replies with it
                        // and both registration posts send it.
                        themacaddress = getMacAddress();
                        this.StartCoroutine(this.checkRegister());
                    }
                }
            }
            // With an offset of 20 the about label's top is height/2 + 20; on a 768-high screen
            // that is 384 + 40 - 20 = 404.
            this.textposition = 20;
            this.theabouttext = "If you enjoy this game and want to unlock the unlimited version, please support our efforts by purchasing a license or game coins.\n\nWrite any comments to info@studio.example.\n\n\nFind more games and information.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
            if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 40, 70f, 20f), "Buy Now"))
            {
                UnityEngine.Application.OpenURL("http://www.studio.example/MacPinball/index.html");
            }
        }
        // The header reads Widget Preview on the dashboard player until r is pressed, and
        // otherwise shows the version from PlayIntroSound, whichever branch ran above.
        if ((UnityEngine.Application.platform == RuntimePlatform.OSXDashboardPlayer) && !this.RegisterWidget)
        {
            GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 45, (UnityEngine.Screen.height / 2) - 240, 200f, 40f), "Widget Preview", CustomText);
        }
        else
        {
            GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 45, (UnityEngine.Screen.height / 2) - 240, 200f, 40f), "Version " + PlayIntroSound.gameversion, CustomText);
        }
        // The about text moves up by textposition pixels: 0 when unlocked, 10 in preview, 20 on
        // the form.
        GUI.Label(new Rect((UnityEngine.Screen.width / 2) - 155, (float) (((UnityEngine.Screen.height / 2) + 40) - RuntimeServices.UnboxInt32(this.textposition)), 240f, 300f), (string) this.theabouttext, CustomText);
        // Link buttons share one column right of centre, 40 pixels apart from 80 below the centre
        // line, and are drawn in every layout.
        if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 80, 70f, 20f), "Email"))
        {
            UnityEngine.Application.OpenURL("mailto:info@studio.example");
        }
        if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 120, 70f, 20f), "Website"))
        {
            UnityEngine.Application.OpenURL("http://www.studio.example/");
        }
        if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 160, 70f, 20f), "SLA"))
        {
            UnityEngine.Application.OpenURL("http://www.studio.example/License/License.html");
        }
        if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 200, 70f, 20f), "Support"))
        {
            UnityEngine.Application.OpenURL("http://www.studio.example/Support/index.html");
        }
        if (GUI.Button(new Rect((UnityEngine.Screen.width / 2) + 90, (UnityEngine.Screen.height / 2) + 240, 70f, 20f), "Blog"))
        {
            UnityEngine.Application.OpenURL("http://www.studio.example/Blog/index.html");
        }
    }
}
