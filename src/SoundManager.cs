using UnityEngine;

/// <summary>
/// Plays the voice clips on its AudioSource. The last one awake is the static instance.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioClip[] startGameClips;
	public AudioClip[] duringGameClips;

	/// <summary>
	/// On while the MUSIC pref was never set.
	/// </summary>
	public bool isMusicEnabled
	{
		get { return PlayerPrefs.GetInt(GameParameters.MUSIC, 1) == 1; }
	}

	void Awake()
	{
		instance = this;
	}

	public void PlayStartGameRandom()
	{
		PlayRandom(startGameClips);
	}

	public void PlayDuringGameRandom()
	{
		PlayRandom(duringGameClips);
	}

	public void Stop()
	{
		audio.Stop();
	}

	private void PlayRandom(AudioClip[] clips)
	{
		if (clips.Length == 0) return;
		audio.clip = clips[Random.Range(0, clips.Length)];
		audio.Play();
	}
}
