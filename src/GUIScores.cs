/*
 * Runs the scores screen: a personal top ten kept in player preferences, and a global list
 * downloaded over HTTP that the player can post a new score to. Start begins the download, then
 * loads, updates and saves the ten local scores. getScores fills puntajes with the downloaded text
 * and derives linecount and lastscore from it. OnGUI draws both lists and offers posting only when
 * the current points beat lastscore. postScore uploads the score and then calls getScores again,
 * so the list refreshes. puntajes also serves as the status text while loading or after a network
 * error.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUIScores : MonoBehaviour
{
	/// <summary>
	/// Appended after the name and score before hashing in postScore, so the hash depends on this
	/// value as well.
	/// </summary>
	private  string secretKey;
   /// <summary>
   /// Ends with the query separator, so postScore appends name, score and hash parameters directly.
   /// </summary>
   public  string addScoreUrl;
   public  string highscoreUrl;
   /// <summary>
   /// Holds either a status message or the raw downloaded score text; OnGUI coerces it to a string
   /// for the text area.
   /// </summary>
   public  object puntajes;
   public  string nameString;
   public  Vector2 scrollViewVector;
   /// <summary>
   /// Sizes the scroll content at 16 pixels per line. It is 3 until a download succeeds, then the
   /// split piece count minus one.
   /// </summary>
   public  int linecount;
   /// <summary>
   /// Starts high at 100000, so the post form stays hidden until a list has loaded, unless the
   /// points exceed it.
   /// </summary>
   public  int lastscore;
   public  GUIStyle CustomTextBox;
   public  Texture2D logo;
   /// <summary>
   /// The ten personal scores, kept sorted ascending: index 0 is the lowest and index 9 the
   /// highest.
   /// </summary>
   public  object pscores;
   public GUIScores (){
       secretKey = "YOUR_SECRET_KEY";
       addScoreUrl = "http://scores.example/MacPinball/addscore.php?";
       highscoreUrl = "http://scores.example/MacPinball/display.php";
       nameString = "Your Name";
       scrollViewVector = Vector2.zero;
       linecount = 3;
       lastscore = 100000;
   }
	public virtual  void  Start (){
       // The download runs as a coroutine and finishes later; the local list below is built in the
       // meantime.
       StartCoroutine(getScores());
        // Each of the ten saved slots is read with a default of 0, so a fresh install shows ten
        // zeros.
        pscores = new UnityScript.Lang.Array();
        RuntimeServices.SetSlice(this, "pscores", new object[] { 0, PlayerPrefsx.GetInt("MyScore0", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 1, PlayerPrefsx.GetInt("MyScore1", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 2, PlayerPrefsx.GetInt("MyScore2", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 3, PlayerPrefsx.GetInt("MyScore3", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 4, PlayerPrefsx.GetInt("MyScore4", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 5, PlayerPrefsx.GetInt("MyScore5", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 6, PlayerPrefsx.GetInt("MyScore6", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 7, PlayerPrefsx.GetInt("MyScore7", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 8, PlayerPrefsx.GetInt("MyScore8", 0) });
        RuntimeServices.SetSlice(this, "pscores", new object[] { 9, PlayerPrefsx.GetInt("MyScore9", 0) });
        // Sorting ascending puts the smallest score at index 0, the only slot a new score can
        // replace.
        UnityRuntimeServices.Invoke(pscores, "Sort", new object[] {
        }, typeof(MonoBehaviour));
        // The new points are compared only with the lowest stored score. For example, with stored
        // scores 100 to 1000 and 500 points, 500 replaces 100, and the re-sort moves it to its
        // place.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", ScoreScript.points, RuntimeServices.GetSlice(this, "pscores", new object[] { 0 })))){
            RuntimeServices.SetSlice(this, "pscores", new object[] { 0, ScoreScript.points });
            UnityRuntimeServices.Invoke(pscores, "Sort", new object[] {
            }, typeof(MonoBehaviour));
		    // All ten are written back in sorted order, so the next Start reads them already
		    // ordered.
		    PlayerPrefsx.SetInt("MyScore0", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 0 })));
	  	    PlayerPrefsx.SetInt("MyScore1", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 1 })));
		    PlayerPrefsx.SetInt("MyScore2", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 2 })));
      	    PlayerPrefsx.SetInt("MyScore3", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 3 })));
	  	    PlayerPrefsx.SetInt("MyScore4", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 4 })));
		    PlayerPrefsx.SetInt("MyScore5", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 5 })));
	  	    PlayerPrefsx.SetInt("MyScore6", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 6 })));
		    PlayerPrefsx.SetInt("MyScore7", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 7 })));
		    PlayerPrefsx.SetInt("MyScore8", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 8 })));
		    PlayerPrefsx.SetInt("MyScore9", RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(this, "pscores", new object[] { 9 })));
		}
	}
	public virtual  System.Collections.IEnumerator postScore ( object name,   object score  ) {
		// The name, score and secretKey are joined in that order and MD5 hashed. The name is
		// hashed unescaped, though it is URL-escaped in the query below.
		string hash = Md5.Md5Sum(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", name, score), secretKey));
		object post_url = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(addScoreUrl, "name="), WWW.EscapeURL((string)RuntimeServices.Coerce(name, typeof(string)))), "&score="), score), "&hash="), hash);
		WWW www = new WWW((string)RuntimeServices.Coerce(post_url, typeof(string)));
        yield return www;
        // On failure, the list area shows a connection message; on success, the list is fetched
        // again so the new entry appears.
        if (www.error != null)
			puntajes = "You need to be connected to the \nInternet to post your score.";
		else
			StartCoroutine(getScores());
	}
	public virtual  System.Collections.IEnumerator getScores (){
		// Set before the request, so the text area shows a loading message while the coroutine
		// waits.
		puntajes = "Loading Scores";
   		WWW www = new WWW(highscoreUrl);
        yield return www;
        if (www.error != null) {
			puntajes = "You need to be connected to the \nInternet to get the scores list.";
   		}else{
			puntajes = www.data;
			object lines = UnityRuntimeServices.Invoke(puntajes, "Split", new object[] {
			'\n'
			}, typeof(MonoBehaviour));
			// Worked example: the text "a 10\nb 5\n" splits into three pieces, the last one empty,
			// so linecount is 2. lines[1] is "b 5", its last word is "5", and lastscore becomes 5.
			// Text with no final newline makes this read the second-to-last line instead.
			linecount = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(lines, "length"), 1));
			object lastLineWords = UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(lines, "", new object[] { linecount - 1 }), "Split", new object[] {
				' '
			}, typeof(MonoBehaviour));
			lastscore = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] {
			RuntimeServices.GetSlice(lastLineWords, "", new object[] { RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(lastLineWords, "length"), 1) })
			}, typeof(MonoBehaviour)));
   		}
	}
	public virtual  void  OnGUI (){
		// The personal list is shown only when GUIAbout.unlocked is true or GUIAbout.koins is
		// positive; otherwise the logo texture is drawn in its place.
		if (RuntimeServices.ToBool(GUIAbout.unlocked) || GUIAbout.koins > 0) {
			// Supplies padding: each row takes Substring(1, max(0, 14 - 2 × digits)) of these 17
			// spaces. A 5-digit score gets 4 spaces, and 7 or more digits get none.
			var fill = "                 ";
			GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 270, 400, 40), "              Top 10 Personal Scores");
			// Rank 1 shows pscores[9], the highest, counting down to rank 10, which shows
			// pscores[0].
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 240, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("1.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 9 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 9 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 225, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("2.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 8 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 8 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 210, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("3.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 7 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 7 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 195, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("4.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 6 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 6 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 180, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("5.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 5 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 5 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 165, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("6.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 4 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 4 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 150, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("7.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 3 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 3 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 135, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("8.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 2 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 2 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 120, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("9.        ", fill.Substring(1, Mathf.Max(0, 14-RuntimeServices.GetSlice(pscores, "", new object[] { 1 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 1 }))
			}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				new Rect(Screen.width / 2 - 50, Screen.height / 2 - 105, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition("10.       ", fill.Substring(1, Mathf.Max(0, 13-RuntimeServices.GetSlice(pscores, "", new object[] { 0 }).ToString().Length*2))), RuntimeServices.GetSlice(pscores, "", new object[] { 0 }))
			}, typeof(MonoBehaviour));
		}else
			GUI.Box(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 400, 512, 512), new GUIContent(logo));
		bool postingScore = false;
		// The post form appears only when the score is not yet posted, points are positive, the
		// same unlock or koins condition holds, and points exceed the last global entry.
		if (!RuntimeServices.ToBool(ScoreScript.posted) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", ScoreScript.points, 0)))
			if (RuntimeServices.ToBool(GUIAbout.unlocked) || GUIAbout.koins > 0)
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", ScoreScript.points, lastscore))) {
			    UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {
				    new Rect(Screen.width / 2 - 110, Screen.height / 2 - 100, 400, 40), RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "                    Your Score: ", ScoreScript.points), "\nWrite in your name and Post your score")
			    }, typeof(MonoBehaviour));
			    nameString = GUI.TextField(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 60, 180, 20), nameString);
			    // Clicking Post does nothing while the field still holds the default placeholder
			    // text. Names longer than 19 characters are cut to their first 19.
			    if (GUI.Button(new Rect(Screen.width / 2 + 75, Screen.height / 2 - 60, 40, 20), "Post") && (nameString != "Your Name")){
				    if ((nameString).Length > 19)
					    StartCoroutine(postScore(nameString.Substring(0, 19), ScoreScript.points));
				    else
					    StartCoroutine(postScore(nameString, ScoreScript.points));
				    // Marked as posted as soon as the upload starts, so the form disappears next
				    // frame even if the upload later fails.
				    ScoreScript.posted = true;
			    }
				// Set whenever the form is shown, posted or not, so the "Top 100 Global Scores"
				// heading that would share that space is skipped.
				postingScore = true;
			}
		if (!postingScore)
			GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 70, 400, 40), "              Top 100 Global Scores");
		// The content height grows with linecount. For example, 100 lines make 1600 pixels of
		// content scrolled inside a 250-pixel view.
		scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 30, 220, 250), scrollViewVector, new Rect(0, 0, 200, linecount * 16));
		GUI.TextArea(new Rect(0, 0, 200, linecount * 16), (string)RuntimeServices.Coerce(puntajes, typeof(string)), CustomTextBox);
	  	GUI.EndScrollView();
   }
	public virtual  void  Main (){
	}
}
