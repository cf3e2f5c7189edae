/*
 * Plays background music fetched over the web. PlaySongs loops and starts GetNewSong, which
 * fetches a base address and a song list, picks a random line not yet played, shows its title and
 * artist, and starts downloading its clip. PlaySongs waits until the clip is ready and status is
 * 'downloading'. After a pause it plays the clip, clears the banners, waits out the track and
 * fetches the next one. Update applies mute or the background volume each frame.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SongPlayer : MonoBehaviour
{
	public TextMesh songbanner;
	public TextMesh artistbanner;
	private object song;
	private object duration;
	private object status;
	/// <summary>
	/// History of the chosen list lines, used by played to avoid repeats.
	/// </summary>
	private UnityScript.Lang.Array playedSongs = new UnityScript.Lang.Array();

	public void Start()
	{
		StartCoroutine_Auto(PlaySongs());
	}
	
	public void Update()
	{
		if (((GUISettingss.muteSound)))
		{
			audio.volume = 0f;
		}
		else
		{
			audio.volume = GUISettingss.volumeBG;
		}
	}
	
	public bool played(object songnumber)
	{
		bool found = false;
		for (int i = 0; (i < playedSongs.length); i = checked((i + 1)))
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(playedSongs[i], songnumber))
			{
				found = true;
			}
		}
		return found;
	}
	
	public IEnumerator GetNewSong()
	{
		string songListText = string.Empty;
		string songUrlBase = null;
		song = string.Empty;
		duration = 0;
		WWW songUrlRequest = new WWW("http://www.songhost.example/audio/macpinballurl.txt");
		yield return songUrlRequest;
		if (((songUrlRequest.error == null)))
		{
			songUrlBase = songUrlRequest.data;
		}
		WWW songListRequest = new WWW("http://www.songhost.example/audio/macpinballsongs.txt");
		yield return songListRequest;
		if (((songListRequest.error == null)))
		{
			// Each list line is read as 'title,artist,seconds'. The title, with spaces and
			// apostrophes removed, names the .ogg file, so "It's Me" becomes ItsMe.ogg under the
			// base address.
			songListText = songListRequest.data.TrimEnd("\n"[0]);
		}
		if (((songListText != string.Empty)))
		{
			string[] songLines = songListText.Split("\n"[0]);
			string currentSong = songLines[UnityEngine.Random.Range(0, songLines.Length)];
			while (played(currentSong))
			{
				currentSong = songLines[UnityEngine.Random.Range(0, songLines.Length)];
			}
			playedSongs.Add(currentSong);
			// Once as many songs have been played as the list has lines, the history is emptied so
			// the next pick can again choose any line.
			if (((songLines.Length == playedSongs.length)))
			{
				playedSongs.Clear();
			}
			string[] songParts = currentSong.Split(","[0]);
			string songFileName = songParts[0].Replace(" ", string.Empty);
			songFileName = songFileName.Replace("'", string.Empty);
			song = songParts[0];
			songbanner.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Playing \n", songParts[0]);
			artistbanner.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("By \n", songParts[1]);
			duration = UnityBuiltins.parseInt(songParts[2]);
			WWW songRequest = new WWW(((songUrlBase + songFileName) + ".ogg"));
			audio.clip = songRequest.audioClip;
			audio.volume = GUISettingss.volumeBG;
			status = "downloading";
		}
		else
		{
			songbanner.text = string.Empty;
			artistbanner.text = string.Empty;
			status = "failed";
		}
	}
	
	public IEnumerator PlaySongs()
	{
		StartCoroutine_Auto(GetNewSong());
		while (true)
		{
			// Waits frame by frame until a title is set, the clip can play and GetNewSong has
			// marked it 'downloading'. Setting status to 'playing' afterwards keeps the same clip
			// from passing this check again.
			while (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(song, string.Empty)) || (!(audio.clip.isReadyToPlay)) || (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(status, "downloading")))))
			{
				yield return null;
			}
			yield return new WaitForSeconds(3);
			audio.Play();
			status = "playing";
			yield return new WaitForSeconds(3);
			songbanner.text = string.Empty;
			artistbanner.text = string.Empty;
			// Waits for the track length less 3 seconds before fetching the next song, so a
			// 180-second entry waits 177 seconds here.
			yield return new WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle((Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", duration, 3))));
			StartCoroutine_Auto(GetNewSong());
		}
	}
	
	public void Main()
	{
	}
}
