/*
 * Loops a set of audio clips on one AudioSource in fixed, sequential or shuffled order, and
 * crossfades a second AudioSource in for one-off interrupt clips. Start prepares both sources,
 * builds the index array acakan, picks the first index and launches Playlist, which runs until the
 * component stops. PlayInterruptSound stops any earlier Interrupt coroutine, then starts one that
 * fades the music down, plays the clip and fades back.
 */
using UnityEngine;
using System.Collections;

public class SWSoundManager : MonoBehaviour {
	[SerializeField]int m_defaultAudioClip;
	public int defaultAudioClip
	{
		get{return m_defaultAudioClip;}
		set{
			m_defaultAudioClip = value;
			SetDefaultAudioClip();
		}
	}
	public AudioClip[] demusik;
	[Range(0f,1f)]
	public float volume = 1f;
	public bool randomBegin = false;
	public PlayOrder playOrder;
	public enum PlayOrder{PlayOne, PlayList, PlayShuffle}
	AudioSource playere;
	AudioSource interruptPlayere;
	Coroutine coro;
	int nowPlaying;
	public float interruptFadeIn = 0.2f;
	public float interruptFadeOut = 0.1f;
	int[] acakan;

	void SetDefaultAudioClip()
	{
		if(demusik!=null){
			if(demusik.Length>0){
				// Clamps into range: with 5 clips, -2 becomes 0 and 7 becomes 4; an empty array
				// gives -1, and a null array leaves the value unchanged.
				m_defaultAudioClip = m_defaultAudioClip >= 0 ? (m_defaultAudioClip < demusik.Length ? m_defaultAudioClip : demusik.Length - 1) : 0;
			}
			else{
				m_defaultAudioClip = -1;
			}
		}
	}

	void Start(){
		if(!playere){
			playere = GetComponent<AudioSource>();
			if(!playere){
				playere = gameObject.AddComponent<AudioSource>();	
			}
		}
		playere.playOnAwake = false;
		playere.volume = volume;
		interruptPlayere = gameObject.AddComponent<AudioSource>();
		interruptPlayere.playOnAwake = false;
		interruptPlayere.volume = 1f;
		// acakan.Length equals demusik.Length, so Playlist wraps nowPlaying by clip count.
		acakan = new int[demusik.Length];
		for (int i=0;i<acakan.Length;i++){
			acakan[i] = i;
		}
		if(playOrder == PlayOrder.PlayShuffle){
			for(int i=0;i<acakan.Length;i++){
				int j;
				j = Random.Range(0,acakan.Length);
				int temp;
				temp = acakan[i];
				acakan[i] = acakan[j];
				acakan[j] = temp;
			}
		}
		if(randomBegin){
			nowPlaying = Random.Range(0, demusik.Length);
		}else{
			SetDefaultAudioClip();
			nowPlaying = defaultAudioClip;
		}
		StartCoroutine(Playlist());
	}

	public void PlayInterruptSound(AudioClip ac){
		if(coro!=null){
			StopCoroutine(coro);
		}
		interruptPlayere.clip = ac;
		interruptPlayere.volume = 0f;
		coro = StartCoroutine(Interrupt());
	}

	IEnumerator Interrupt(){
		// MoveTowards moves by interruptFadeIn per fixed step: at volume 1 and 0.2, five steps;
		// the loop stops once either source reaches its target.
		while(interruptPlayere.volume < volume && playere.volume > 0f){
			playere.volume = Mathf.MoveTowards(playere.volume, 0f, interruptFadeIn);
			interruptPlayere.volume = Mathf.MoveTowards(interruptPlayere.volume, volume, interruptFadeIn);
			yield return new WaitForFixedUpdate();
		}
		interruptPlayere.PlayDelayed(0f);
		do{
			yield return new WaitForEndOfFrame();
		}while(interruptPlayere.isPlaying);
		while(interruptPlayere.volume > 0f && playere.volume < volume){
			playere.volume = Mathf.MoveTowards(playere.volume, volume, interruptFadeOut);
			interruptPlayere.volume = Mathf.MoveTowards(interruptPlayere.volume, 0f, interruptFadeOut);
			yield return new WaitForFixedUpdate();
		}
	}

	IEnumerator Playlist(){
		while(true){
			if (GameData.IsSoundMusicActive) {
				playere.mute = false;
				if(playOrder == PlayOrder.PlayOne || playOrder == PlayOrder.PlayList){
					playere.clip = demusik[nowPlaying];					
				}
				else{
					playere.clip = demusik[acakan[nowPlaying]];
				}
				playere.PlayDelayed(0f);
				// Checked every frame so mute follows GameData.IsSoundMusicActive while a clip
				// plays.
				do{
					yield return new WaitForEndOfFrame();
					if (!GameData.IsSoundMusicActive) {
						playere.mute = true;
					} else { 
						playere.mute = false;
					}
				}while(playere.isPlaying);
				// PlayOne never advances, so the same clip repeats.
				if(playOrder == PlayOrder.PlayList||playOrder == PlayOrder.PlayShuffle){
					nowPlaying++;
					if(nowPlaying >= acakan.Length){
						nowPlaying = 0;
					}
				}
			}else{
				playere.mute = true;
				// Yields while music is off so the endless loop does not block the frame.
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
