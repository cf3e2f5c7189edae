/// <summary>
/// Whenever any collider enters this trigger, plays this object's audio unless muted, then adds
/// puntaje to the assigned ScoreScript.
/// </summary>
[System.Serializable]
public class PassingScore : UnityEngine.MonoBehaviour
{
    public int puntaje;
    public ScoreScript score;
    public PassingScore()
    {
    }
    public void OnTriggerEnter(UnityEngine.Collider other)
    {
        this.audio.volume = GUISettingss.volumeFX;
        if (!(GUISettingss.muteSound))
        {
            this.audio.Play();
        }
        score.AddToScore(puntaje);
    }
    public void Main()
    {
    }
}
