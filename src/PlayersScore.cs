/*
 * Shows a turn or result message in this object's GUIText, based on the static turn value. The
 * public static object fields hold shared game state, and Start resets them to 0, 0, false and 1.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayersScore : MonoBehaviour
{
	public static object turn;
	public static object score1;
	public static object score2;
	public static object gameover;

	public void Start()
	{
		score1 = 0;
		score2 = 0;
		gameover = false;
		turn = 1;
	}
	
	public void Update()
	{
		if (((GUISettingss.selectionPlayers == 0)))
		{
			GetComponent<GUIText>().text = string.Empty;
		}
		else
		{
			// A turn below 3 shows 'Player N'. From 3 up, the winner is turn - 2, so 4 gives
			// 'Player 2 is the Winner', and a turn of 5 is then replaced by 'Tied Score'.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", turn, 3))))
			{
				GetComponent<GUIText>().text = ((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Player ", turn), typeof(string))));
			}
			else
			{
				GetComponent<GUIText>().text = ((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Player ", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", turn, 2)), " is the Winner"), typeof(string))));
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(turn, 5))
			{
				GetComponent<GUIText>().text = "Tied Score";
			}
		}
	}
	
	public void Main()
	{
	}
}
