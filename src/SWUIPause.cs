/*
 * Drives the pause panel: it shows the panel with the ShowPause animation, toggles the music and
 * sound-effect flags in GameData, and sets the uit isShow flag. The bgmsr and sfxsr sprites are
 * visible while their sound is off, so Start matches them to the stored flags before any toggle.
 */
using UnityEngine;

public class SWUIPause : MonoBehaviour
{
	public SWGameManager gameManager;
	public SWUITemplate uit;
	public Animation animasi;
	public SpriteRenderer bgmsr;
	public SpriteRenderer sfxsr;
	public GameObject giveup;
	public Effect efeke;
	
	private void Start()
	{
		if (this.gameManager == null)
		{
			this.gameManager = GetComponentInParent<SWGameManager>();
		}
		if (!GameData.IsSoundMusicActive)
		{
			this.bgmsr.gameObject.SetActive(true);
		}
		else
		{
			this.bgmsr.gameObject.SetActive(false);
		}
		if (!GameData.IsSoundEffectActive)
		{
			this.sfxsr.gameObject.SetActive(true);
		}
		else
		{
			this.sfxsr.gameObject.SetActive(false);
		}
		// During the tutorial the giveup button is greyed and its collider disabled, so it cannot
		// be pressed.
		if (GameData.IsTutorial)
		{
			this.giveup.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
			this.giveup.GetComponent<Collider2D>().enabled = false;
		}
	}
	
	private void BGM()
	{
		if (GameData.IsSoundMusicActive)
		{
			GameData.IsSoundMusicActive = false;
			this.bgmsr.gameObject.SetActive(true);
		}
		else
		{
			GameData.IsSoundMusicActive = true;
			this.bgmsr.gameObject.SetActive(false);
		}
		// Plays clip 0 as feedback only when sound effects are on.
		if (GameData.IsSoundEffectActive)
		{
			this.efeke.PlaySoundClipIndex(0);
		}
	}
	
	private void SFX()
	{
		if (GameData.IsSoundEffectActive)
		{
			GameData.IsSoundEffectActive = false;
			this.sfxsr.gameObject.SetActive(true);
		}
		else
		{
			// Turning effects on plays clip 0 before the flag is set; turning them off plays
			// nothing.
			this.efeke.PlaySoundClipIndex(0);
			GameData.IsSoundEffectActive = true;
			this.sfxsr.gameObject.SetActive(false);
		}
	}
	
	public void Panggil()
	{
		gameObject.SetActive(true);
		// Queued, so the animation starts only after any running clip ends.
		this.animasi.PlayQueued("ShowPause");
	}
	
	private void BisaDipencet()
	{
		this.uit.isShow = true;
	}
	
	private void GakBisaDipencet()
	{
		this.uit.isShow = false;
	}
	
	private void Disable()
	{
		gameObject.SetActive(false);
	}
}
