using UnityEngine;

/// <summary>
/// Plays the music on one AudioSource and the sound effects from "Audio/" on another.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager Instance { get; private set; }

	AudioSource musicSource;
	AudioSource effectsSource;

	void Awake () {
		Instance = this;
		musicSource = gameObject.AddComponent<AudioSource>();
		effectsSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayAudio(string audioName) {
		effectsSource.PlayOneShot((AudioClip) Resources.Load("Audio/" + audioName));
	}

	public void StopSceneMusic() {
		musicSource.Stop();
	}

	public void SetStageMusic(AudioClip clip) {
		musicSource.clip = clip;
		musicSource.Play();
	}
}
