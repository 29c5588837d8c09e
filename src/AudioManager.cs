/*
 * Keeps one sound effect player across scene loads and plays a clip chosen by its name.
 */
using UnityEngine;

/// <summary>
/// Plays the sound effects by clip name; kept across scenes.
/// </summary>
public class AudioManager : MonoBehaviour {
	[SerializeField] private AudioSource SE_Source;
	[SerializeField] private AudioClip[] SE_Clips;

	private static AudioManager myInstance;

	public static AudioManager Instance {
		get{ return myInstance;}
	}

	void Awake() {
		if (myInstance != null) {
			Destroy (gameObject);
			return;
		}else{
			myInstance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	/// <summary>
	/// A linear search by name: the first matching clip plays once, and an unknown name plays
	/// nothing.
	/// </summary>
	public void _Play(string mClipName) {
		foreach (AudioClip clip in SE_Clips) {
			if (clip.name == mClipName) {
				SE_Source.PlayOneShot(clip);
				return;
			}
		}
	}
}
