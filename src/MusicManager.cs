using UnityEngine;

/// <summary>
/// Menu music and button sounds. The music and effect flags are GameData's, so the battle reads the
/// same choice. Made on first use when no scene holds one.
/// </summary>
public class MusicManager : MonoBehaviour {

	public AudioSource musicMenu;
	public AudioSource soundButton;
	public AudioSource soundUnselect;

	private static MusicManager instance;
	public static MusicManager Instance {
		get {
			if (instance == null) {
				instance = new GameObject("MusicManager").AddComponent<MusicManager>();
			}
			return instance;
		}
	}

	public bool IsMusicActive {
		get { return GameData.IsSoundMusicActive; }
		set {
			GameData.IsSoundMusicActive = value;
			if (!value) {
				StopMusicMenu();
			}
		}
	}

	public bool IsEffectActive {
		get { return GameData.IsSoundEffectActive; }
		set { GameData.IsSoundEffectActive = value; }
	}

	void Awake () {
		instance = this;
	}

	public void PlaySoundButton () {
		PlayEffect(soundButton);
	}

	public void PlayUnselectButton () {
		PlayEffect(soundUnselect);
	}

	void PlayEffect (AudioSource source) {
		if (IsEffectActive && source) {
			source.Play();
		}
	}

	/// <summary>
	/// Starts the menu track unless it is already playing or the music is off.
	/// </summary>
	public void PlayMusicMenu () {
		if (IsMusicActive && musicMenu && !musicMenu.isPlaying) {
			musicMenu.Play();
		}
	}

	public void StopMusicMenu () {
		if (musicMenu) {
			musicMenu.Stop();
		}
	}
}
