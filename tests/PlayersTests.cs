/*
 * Checks that choosing two players in Settings makes the table's players text name the first
 * player, while one player leaves it empty.
 */
using Xunit;

public class PlayersTests
{
    [Fact]
    public void WithTwoPlayersChosenTheTextNamesTheFirstPlayer()
    {
        Play.Table();
        Assert.Contains("text PlayersScore: \n", Play.Do("show"));
        Assert.Contains("Choice [1 Player] 2 Players", Play.Do("click Settings", "wait 0.1", "show"));
        Play.Do("click 2 Players", "click Game", "wait 0.1");
        Assert.Contains("text PlayersScore: Player 1\n", Play.Do("show"));
    }
}
