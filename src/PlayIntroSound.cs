/*
 * Runs the intro screen: it plays a video with its soundtrack, loads saved settings, checks the
 * stored email and key code against a server, fetches the published version number, and switches
 * to the game scene when the soundtrack stops. Start is one coroutine that waits for
 * PlayerPrefsx.loaded, reads preferences into GUISettingss, then takes one of two license paths,
 * chosen by which password tag matches the key code. Results travel through the shared fields
 * theresult and messageString and the static flags on GUIAbout. OnGUI draws messageString and the
 * version notice each frame. checkPPPRegister and checkRegister repeat the two server checks on
 * their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Needs an AudioSource on the same object, since Start and FixedUpdate use this.audio, and a
/// MovieTexture assigned to MyVideoTexture.
/// </summary>
[Serializable]
public class PlayIntroSound : MonoBehaviour
{
    public GUIStyle CustomText;

    /// <summary>
    /// Text that OnGUI shows under the video; it is empty from construction until a license check
    /// writes a status line.
    /// </summary>
    public string messageString;

    /// <summary>
    /// Last server reply, or the literal "Error" when the request failed. On the coin path it is
    /// trimmed to the reply's second field. It is compared against fixed strings and against the
    /// value from GUIAbout.getMacAddress.
    /// </summary>
    public object theresult;

    /// <summary>
    /// Email read from PlayerPrefsx, or set through _EmailCallback on the dashboard player. It is
    /// typed object, so Start reads its length dynamically.
    /// </summary>
    public object theemail;

    /// <summary>
    /// Key code shared statically; it is filled the same two ways as theemail and sent as the Key
    /// form field.
    /// </summary>
    public static object thecode;

    public MovieTexture MyVideoTexture;

    /// <summary>
    /// Version this build reports; OnGUI shows an update notice while publishedversion differs from
    /// it.
    /// </summary>
    public static object gameversion;

    /// <summary>
    /// Set equal to gameversion in Start, and replaced only by the text of a successful version
    /// download.
    /// </summary>
    public static object publishedversion;

    /// <summary>
    /// Clears the message so OnGUI draws an empty label until a check sets one.
    /// </summary>
    public PlayIntroSound()
    {
        this.ResetMessage();
    }

    /// <summary>
    /// Coroutine that Unity runs once. Each yield hands control back for a frame, a delay or a
    /// finished web request, so OnGUI and FixedUpdate keep running between its steps.
    /// </summary>
    public IEnumerator Start()
    {
        // The soundtrack is started only together with the video. If the video is already playing,
        // audio is left as it is, and FixedUpdate loads the game as soon as audio is not playing.
        if (!this.MyVideoTexture.isPlaying)
        {
            this.MyVideoTexture.Play();
            this.audio.Play();
        }
        // Both get the same value, so no update notice shows until the download at the end returns
        // something different.
        PlayIntroSound.gameversion = "5.0.0.5";
        PlayIntroSound.publishedversion = "5.0.0.5";
        this.theemail = string.Empty;
        PlayIntroSound.thecode = string.Empty;
        // Polls once per frame until PlayerPrefsx reports its data ready; every Get call below
        // depends on it.
        while (!PlayerPrefsx.loaded)
        {
            yield return null;
        }
        // On the dashboard player, stores gameversion in the widget preferences under Version,
        // with a one-second pause on each side of the call.
        if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
        {
            yield return new WaitForSeconds(1);
            Application.ExternalCall("widget.setPreferenceForKey", PlayIntroSound.gameversion, "Version");
            yield return new WaitForSeconds(1);
        }
        // Defaults apply when a key is absent; for example, on a first run VolumeBG comes back 0.5
        // and Table comes back 0.
        GUISettingss.volumeFX = PlayerPrefsx.GetFloat("VolumeFX", 1f);
        GUISettingss.volumeBG = PlayerPrefsx.GetFloat("VolumeBG", 0.5f);
        GUISettingss.muteSound = PlayerPrefsx.GetBool("MuteSound", false);
        GUISettingss.bounceCamera = PlayerPrefsx.GetBool("BounceCamera", true);
        GUISettingss.bigWindow = PlayerPrefsx.GetBool("BigWindow", false);
        GUISettingss.topCamera = PlayerPrefsx.GetBool("TopCamera", true);
        GUISettingss.ballTrail = PlayerPrefsx.GetBool("BallTrail", true);
        GUISettingss.selectionTable = PlayerPrefsx.GetInt("Table", 0);
        // The dashboard path can't read these values directly. The page script reads the widget
        // preferences and sends them back by SendMessage to the IntroLogo object, which later
        // calls _EmailCallback and _KeyCodeCallback.
        if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
        {
            Application.ExternalEval("document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_EmailCallback', widget.preferenceForKey('Email'));");
            Application.ExternalEval("document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_KeyCodeCallback', widget.preferenceForKey('KeyCode'));");
        }
        else
        {
            this.theemail = PlayerPrefsx.GetString("Email", string.Empty);
            PlayIntroSound.thecode = PlayerPrefsx.GetString("KeyCode", string.Empty);
        }
        // The one-second wait gives those callbacks time to arrive before theemail is checked.
        yield return new WaitForSeconds(1);
        // Only emails longer than 6 characters are checked; a shorter or empty one leaves unlocked
        // false. The length is read as a dynamic property because theemail is typed object.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(this.theemail, "length"), 6)))
        {
            // Coins are reset before the check, so a failed or rejected check leaves zero.
            GUIAbout.koins = 0;
            // The key code is matched against a password derived from the email and the first tag.
            // A match picks the coin path; otherwise the second tag is tried in the else branch.
            string password = GUIAbout.generatePassword(this.theemail, "PayPerPlay");
            if (RuntimeServices.EqualityOperator(password, PlayIntroSound.thecode))
            {
                object parts = null;
                object coins = null;
                // The form carries a fixed id and the key code, and is posted to
                // GUIAbout.thepaddress.
                WWWForm form = new WWWForm();
                form.AddField("id", "null");
                UnityRuntimeServices.Invoke(form, "AddField", new object[2]
                {
                    "Key",
                    PlayIntroSound.thecode
                }, typeof(MonoBehaviour));
                // Yielding the request makes the coroutine resume only when the download has
                // finished.
                WWW request = new WWW(GUIAbout.thepaddress, form);
                yield return request;
                // Any transport error is recorded as the literal "Error", which the checks below
                // turn into a connection message.
                if (request.error != null)
                {
                    this.theresult = "Error";
                }
                else
                {
                    this.theresult = request.data;
                    // Parsing runs only on non-empty data; an empty reply stays "" and is reported
                    // as not registered.
                    if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty))
                    {
                        // Parses a reply such as "head<br>ABC<br>12". Removing "<br" gives
                        // "head>ABC>12", and splitting on '>' gives three parts. theresult becomes
                        // "ABC" and coins becomes 12.
                        this.theresult = UnityRuntimeServices.Invoke(this.theresult, "Replace", new object[2]
                        {
                            "<br",
                            string.Empty
                        }, typeof(MonoBehaviour));
                        parts = UnityRuntimeServices.Invoke(this.theresult, "Split", new object[1]
                        {
                            '>'
                        }, typeof(MonoBehaviour));
                        this.theresult = RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                        {
                            1
                        });
                        coins = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1]
                        {
                            RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                            {
                                2
                            })
                        }, typeof(MonoBehaviour));
                    }
                }
                // A null result means the request finished without an error and without data, so
                // the same form is posted once more. The request is created before the two-second
                // wait, so it may already be running while the wait elapses.
                if (RuntimeServices.EqualityOperator(this.theresult, (object)null))
                {
                    request = new WWW(GUIAbout.thepaddress, form);
                    yield return new WaitForSeconds(2f);
                    yield return request;
                    if (request.error != null)
                    {
                        this.theresult = "Error";
                    }
                    else
                    {
                        this.theresult = request.data;
                        if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty))
                        {
                            this.theresult = UnityRuntimeServices.Invoke(this.theresult, "Replace", new object[2]
                            {
                                "<br",
                                string.Empty
                            }, typeof(MonoBehaviour));
                            parts = UnityRuntimeServices.Invoke(this.theresult, "Split", new object[1]
                            {
                                '>'
                            }, typeof(MonoBehaviour));
                            this.theresult = RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                            {
                                1
                            });
                            coins = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1]
                            {
                                RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                                {
                                    2
                                })
                            }, typeof(MonoBehaviour));
                        }
                    }
                }
                // Each reply value maps to a status line: empty means the key is unknown to the
                // server, and "Error" means no connection.
                if (RuntimeServices.EqualityOperator(this.theresult, string.Empty))
                {
                    this.messageString = "This license is not registered \nas a previous purchase.";
                }
                if (RuntimeServices.EqualityOperator(this.theresult, "Error"))
                {
                    this.messageString = "Please connect your computer to the \nInternet to validate your game coins.";
                }
                // A reply equal to the string from GUIAbout.getMacAddress counts as a registered
                // match and grants the parsed coin count.
                string macAddress = GUIAbout.getMacAddress();
                if (RuntimeServices.EqualityOperator(this.theresult, macAddress))
                {
                    GUIAbout.koins = RuntimeServices.UnboxInt32(coins);
                    // A count below 1, for example 0, zeroes koins again and asks the player to
                    // buy more.
                    if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", coins, 1)))
                    {
                        this.messageString = "Your game coins are finished. Please visit \nwww.quabetix.example to purchase some more.";
                        GUIAbout.koins = 0;
                    }
                }
                // Any other non-null reply except "Unassigned" is printed and reported as a
                // license held by another computer. "Unassigned" and null leave the message
                // unchanged.
                if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, "Error") && !RuntimeServices.EqualityOperator(this.theresult, macAddress) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty) && !RuntimeServices.EqualityOperator(this.theresult, "Unassigned"))
                {
                    MonoBehaviour.print(this.theresult);
                    this.messageString = "There is another computer \nregistered with this license.";
                }
            }
            else
            {
                // Second tag: if this also fails to match, the key code is rejected and unlocked
                // is cleared.
                password = GUIAbout.generatePassword(this.theemail, "MacPinball");
                if (!RuntimeServices.EqualityOperator(password, PlayIntroSound.thecode))
                {
                    GUIAbout.unlocked = false;
                    this.messageString = "Email or Key Code is not correct.";
                }
                else if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
                {
                    // On the dashboard player a matching key unlocks without contacting the
                    // server.
                    GUIAbout.unlocked = true;
                }
                else
                {
                    // Posts id, Game and Key to GUIAbout.themaddress. Unlike the coin path, the
                    // raw reply is compared whole, with no splitting.
                    WWWForm gameForm = new WWWForm();
                    gameForm.AddField("id", "null");
                    gameForm.AddField("Game", "MacPinball");
                    UnityRuntimeServices.Invoke(gameForm, "AddField", new object[2]
                    {
                        "Key",
                        PlayIntroSound.thecode
                    }, typeof(MonoBehaviour));
                    WWW request = new WWW(GUIAbout.themaddress, gameForm);
                    yield return request;
                    if (request.error != null)
                    {
                        this.theresult = "Error";
                    }
                    else
                    {
                        this.theresult = request.data;
                    }
                    // Same single retry after two seconds when the reply came back null.
                    if (RuntimeServices.EqualityOperator(this.theresult, (object)null))
                    {
                        request = new WWW(GUIAbout.themaddress, gameForm);
                        yield return new WaitForSeconds(2f);
                        yield return request;
                        if (request.error != null)
                        {
                            this.theresult = "Error";
                        }
                        else
                        {
                            this.theresult = request.data;
                        }
                    }
                    // An empty reply relocks and shows the not-registered message.
                    if (RuntimeServices.EqualityOperator(this.theresult, string.Empty))
                    {
                        this.messageString = "This license is not registered \nas a previous purchase.";
                        GUIAbout.unlocked = false;
                    }
                    // A failed request sets unlocked to true, so a correct key still unlocks
                    // without a connection.
                    if (RuntimeServices.EqualityOperator(this.theresult, "Error"))
                    {
                        GUIAbout.unlocked = true;
                    }
                    string macAddressCheck = GUIAbout.getMacAddress();
                    // A reply equal to this machine's address string unlocks. Any other unexpected
                    // value in the next check relocks and shows the other-computer message.
                    if (RuntimeServices.EqualityOperator(this.theresult, macAddressCheck))
                    {
                        GUIAbout.unlocked = true;
                    }
                    if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, "Error") && !RuntimeServices.EqualityOperator(this.theresult, macAddressCheck) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty) && !RuntimeServices.EqualityOperator(this.theresult, "Unassigned"))
                    {
                        MonoBehaviour.print(this.theresult);
                        this.messageString = "There is another computer \nregistered with this license.";
                        GUIAbout.unlocked = false;
                    }
                }
            }
        }
        else
        {
            // With no usable email, the game stays locked.
            GUIAbout.unlocked = false;
        }
        // Runs after either license path. A successful download replaces publishedversion with the
        // response text; an error leaves the built-in value, so no notice appears.
        WWW versionRequest = new WWW("http://www.quabetix.example/MacPinball/downloads/version.txt");
        yield return versionRequest;
        if (versionRequest.error == null)
        {
            PlayIntroSound.publishedversion = versionRequest.data;
        }
    }

    /// <summary>
    /// Target of the SendMessage call that Start asks the page script to make; it sets the email
    /// that the license check reads.
    /// </summary>
    public void _EmailCallback(string pref_string)
    {
        this.theemail = pref_string;
    }

    /// <summary>
    /// Counterpart of _EmailCallback for the key code.
    /// </summary>
    public void _KeyCodeCallback(string pref_string)
    {
        PlayIntroSound.thecode = pref_string;
    }

    /// <summary>
    /// Checked every physics step. Once the soundtrack stops, it clears coincharged and loads the
    /// next scene by name; for example, selectionTable 2 gives "Game2". It doesn't wait for Start's
    /// license or version checks to finish.
    /// </summary>
    public void FixedUpdate()
    {
        if (!this.audio.isPlaying)
        {
            GUIAbout.coincharged = false;
            Application.LoadLevel(RuntimeServices.op_Addition("Game", GUISettingss.selectionTable));
        }
    }

    public void OnGUI()
    {
        // checked makes the integer layout arithmetic throw on overflow instead of wrapping.
        checked
        {
            // Screens wider than 550 pixels get a 600 by 575 box centred horizontally, and
            // narrower ones a 400 by 383 box; for example, width 500 places that box at x = 50.
            if (Screen.width > 550)
            {
                GUI.Box(new Rect(Screen.width / 2 - 300, 0f, 600f, 575f), this.MyVideoTexture);
            }
            else
            {
                GUI.Box(new Rect(Screen.width / 2 - 200, 0f, 400f, 383f), this.MyVideoTexture);
            }
            // The message label starts 100 pixels left of the screen centre and 100 pixels below
            // it.
            GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 100, 350f, 50f), this.messageString);
        }
        // Both values are objects compared with the dynamic equality helper. They differ only
        // after the version download has returned other text.
        if (!RuntimeServices.EqualityOperator(PlayIntroSound.publishedversion, PlayIntroSound.gameversion))
        {
            checked
            {
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
                {
                    new Rect(Screen.width / 2 - 100, Screen.height / 2 + 200, 350f, 50f),
                    RuntimeServices.InvokeBinaryOperator("op_Addition", "There is a new game version ", PlayIntroSound.publishedversion)
                }, typeof(MonoBehaviour));
                // The button opens a download whose address depends on whether this is the
                // dashboard player.
                if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 230, 150f, 20f), "Download Updater"))
                    if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
                        Application.OpenURL("http://www.quabetix.example/MacPinball/downloads/MacWidget/MacPinball.wdgt.zip");
                    else
                        Application.OpenURL("http://www.quabetix.example/MacPinball/downloads/MacOSX/MacPinball_Updater.zip");
            }
        }
    }

    /// <summary>
    /// Runs Start's coin check on its own, with the same form, the same parsing and the same single
    /// retry. It neither resets koins nor checks the key against a generated password first.
    /// </summary>
    public IEnumerator checkPPPRegister()
    {
        object parts = null;
        object coins = null;
        WWWForm form = new WWWForm();
        form.AddField("id", "null");
        UnityRuntimeServices.Invoke(form, "AddField", new object[2]
        {
            "Key",
            PlayIntroSound.thecode
        }, typeof(MonoBehaviour));
        WWW request = new WWW(GUIAbout.thepaddress, form);
        yield return request;
        if (request.error != null)
        {
            this.theresult = "Error";
        }
        else
        {
            this.theresult = request.data;
            if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty))
            {
                this.theresult = UnityRuntimeServices.Invoke(this.theresult, "Replace", new object[2]
                {
                    "<br",
                    string.Empty
                }, typeof(MonoBehaviour));
                parts = UnityRuntimeServices.Invoke(this.theresult, "Split", new object[1]
                {
                    '>'
                }, typeof(MonoBehaviour));
                this.theresult = RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                {
                    1
                });
                coins = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1]
                {
                    RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                    {
                        2
                    })
                }, typeof(MonoBehaviour));
            }
        }
        // The retry waits two seconds, as in Start, once the reply has come back null.
        if (RuntimeServices.EqualityOperator(this.theresult, (object)null))
        {
            request = new WWW(GUIAbout.thepaddress, form);
            yield return new WaitForSeconds(2f);
            yield return request;
            if (request.error != null)
            {
                this.theresult = "Error";
            }
            else
            {
                this.theresult = request.data;
                if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty))
                {
                    this.theresult = UnityRuntimeServices.Invoke(this.theresult, "Replace", new object[2]
                    {
                        "<br",
                        string.Empty
                    }, typeof(MonoBehaviour));
                    parts = UnityRuntimeServices.Invoke(this.theresult, "Split", new object[1]
                    {
                        '>'
                    }, typeof(MonoBehaviour));
                    this.theresult = RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                    {
                        1
                    });
                    coins = UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1]
                    {
                        RuntimeServices.GetSlice(parts, string.Empty, new object[1]
                        {
                            2
                        })
                    }, typeof(MonoBehaviour));
                }
            }
        }
        if (RuntimeServices.EqualityOperator(this.theresult, string.Empty))
        {
            this.messageString = "This license is not registered \nas a previous purchase.";
        }
        if (RuntimeServices.EqualityOperator(this.theresult, "Error"))
        {
            this.messageString = "Please connect your computer to the \nInternet to validate your game coins.";
        }
        // The same outcome rules as in Start apply: a matching address grants coins, and unknown
        // replies other than "Unassigned" report another computer.
        string macAddress = GUIAbout.getMacAddress();
        if (RuntimeServices.EqualityOperator(this.theresult, macAddress))
        {
            GUIAbout.koins = RuntimeServices.UnboxInt32(coins);
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", coins, 1)))
            {
                this.messageString = "Your game coins are finished. Please visit \nwww.quabetix.example to purchase some more.";
                GUIAbout.koins = 0;
            }
        }
        if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, "Error") && !RuntimeServices.EqualityOperator(this.theresult, macAddress) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty) && !RuntimeServices.EqualityOperator(this.theresult, "Unassigned"))
        {
            MonoBehaviour.print(this.theresult);
            this.messageString = "There is another computer \nregistered with this license.";
        }
    }

    /// <summary>
    /// Runs the server check of Start's second path on its own. No password comparison comes before
    /// it.
    /// </summary>
    public IEnumerator checkRegister()
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "null");
        form.AddField("Game", "MacPinball");
        UnityRuntimeServices.Invoke(form, "AddField", new object[2]
        {
            "Key",
            PlayIntroSound.thecode
        }, typeof(MonoBehaviour));
        WWW request = new WWW(GUIAbout.themaddress, form);
        yield return request;
        if (request.error != null)
        {
            this.theresult = "Error";
        }
        else
        {
            this.theresult = request.data;
        }
        // This retry posts again at once, without the two-second wait that Start uses.
        if (RuntimeServices.EqualityOperator(this.theresult, (object)null))
        {
            request = new WWW(GUIAbout.themaddress, form);
            yield return request;
            if (request.error != null)
            {
                this.theresult = "Error";
            }
            else
            {
                this.theresult = request.data;
            }
        }
        if (RuntimeServices.EqualityOperator(this.theresult, string.Empty))
        {
            this.messageString = "This license is not registered \nas a previous purchase.";
            GUIAbout.unlocked = false;
        }
        // As in Start, a failed request unlocks, and a reply equal to the machine's address also
        // unlocks.
        if (RuntimeServices.EqualityOperator(this.theresult, "Error"))
        {
            GUIAbout.unlocked = true;
        }
        string macAddress = GUIAbout.getMacAddress();
        if (RuntimeServices.EqualityOperator(this.theresult, macAddress))
        {
            GUIAbout.unlocked = true;
        }
        if (!RuntimeServices.EqualityOperator(this.theresult, (object)null) && !RuntimeServices.EqualityOperator(this.theresult, "Error") && !RuntimeServices.EqualityOperator(this.theresult, macAddress) && !RuntimeServices.EqualityOperator(this.theresult, string.Empty) && !RuntimeServices.EqualityOperator(this.theresult, "Unassigned"))
        {
            MonoBehaviour.print(this.theresult);
            this.messageString = "There is another computer \nregistered with this license.";
            GUIAbout.unlocked = false;
        }
    }

    public void Main()
    {
    }

    /// <summary>
    /// Used by the constructor; it empties the label that OnGUI draws.
    /// </summary>
    internal void ResetMessage()
    {
        messageString = string.Empty;
    }
}
