/*
 * Plays sound effects through one AudioSource, reusing an existing one or adding it in Awake, so
 * Awake must run before any play call. Both play paths need GameData.IsSoundEffectActive and a
 * non-null clip, and the index variants silently ignore out-of-range or empty slots in clipList.
 */
using UnityEngine;

public class Effect : MonoBehaviour {
	public AudioClip[] clipList;

	private AudioSource m_audioSource;
	public void Awake() {
		m_audioSource = GetComponent<AudioSource>();
		if( !m_audioSource )
			m_audioSource = gameObject.AddComponent<AudioSource>();
		m_audioSource.playOnAwake = false;
		m_audioSource.rolloffMode = AudioRolloffMode.Linear;
		m_audioSource.minDistance = 0f;
		m_audioSource.maxDistance = 30f;
	}

	public void DestroyMe() {
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Nothing happens while the source is already playing, so a second call during playback is
	/// dropped rather than cutting the first off.
	/// </summary>
	public void PlaySingleAudioClip(AudioClip ac) {
		if(GameData.IsSoundEffectActive && ac && !m_audioSource.isPlaying) {
			m_audioSource.clip = ac;
			m_audioSource.Play();
		}
	}

	public void PlaySingleAudioClipIndex(int index) {
		if(index>=0 && clipList.Length>index && clipList[index])
			PlaySingleAudioClip(clipList[index]);
	}
	
	public void PlaySoundClip(AudioClip ac) {
		if(GameData.IsSoundEffectActive && ac) {
			m_audioSource.PlayOneShot(ac);
		}
	}

	public void PlaySoundClipIndex(int index) {
		if(index>=0 && clipList.Length>index && clipList[index])
			PlaySoundClip(clipList[index]);
	}

}
