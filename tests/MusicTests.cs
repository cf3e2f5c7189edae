/*
 * Checks the song and artist banners and the song player, both against the host's song list and
 * with no host reachable.
 */
using Xunit;

public class MusicTests
{
    [Fact]
    public void TheTablePlaysUnplayedSongsFromTheSongHostShowingThenClearingTheBanners()
    {
        Play.Start(proxy: Play.Host);
        string shown = Play.Do("wait 5.2", "show");
        // Which song comes first is not fixed, so the test reads it from the banner and expects
        // the other one next.
        string first = shown.Contains("Night Drive") ? "Night Drive" : "Don't Tilt";
        string artist = first == "Night Drive" ? "The Placeholders" : "Silver Ball Band";
        Assert.Contains($"text SongBanner: Playing \n{first}\ntext ArtistBanner: By \n{artist}\n", shown);
        Assert.Contains($"sound SongPlayer plays {first.Replace(" ", "").Replace("'", "")}.ogg at volume 0.5", Play.Do("wait 3", "show"));
        // Six seconds after the first banner, both banners are empty again.
        Assert.Contains("text SongBanner: \ntext ArtistBanner: ", Play.Do("wait 3", "show"));
        string second = first == "Night Drive" ? "Don't Tilt" : "Night Drive";
        Assert.Contains($"text SongBanner: Playing \n{second}\n", Play.Do("wait 5", "show"));
        // Once both songs have played, either of the two may come back.
        Assert.Matches("text SongBanner: Playing \n(Night Drive|Don't Tilt)\n", Play.Do("wait 11", "show"));
    }

    [Fact]
    public void WithNoSongHostTheBannersStayEmptyAndNothingPlays()
    {
        Play.Table();
        Assert.EndsWith("text SongBanner: \ntext ArtistBanner: ", Play.Do("show", "wait 7", "show"));
    }
}
