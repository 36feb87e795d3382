/// <summary>
/// Each frame, mutes all audio while time is paused, or else sets the volume from the saved sound
/// setting.
/// </summary>
[System.Serializable]
public class audio_controller : UnityEngine.MonoBehaviour
{
	UnityEngine.AudioListener al;
	
	public virtual void  Start ()
	{
		al = ((UnityEngine.AudioListener)GetComponent("Audio Listener"));
	}
	
	public virtual void Update ()
	{
		if (UnityEngine.Time.timeScale == 0)
		{
			UnityEngine.AudioListener.volume = 0;
		}
		else
		{
			// A saved 0, or no saved key, turns sound on.
			if (UnityEngine.PlayerPrefs.GetInt("sound") == 0)
			{
				UnityEngine.AudioListener.volume = 1;
			}
			else
			{
				UnityEngine.AudioListener.volume = 0;
			}
		}
	}
}
