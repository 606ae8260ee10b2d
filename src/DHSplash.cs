/*
 * Splash logo timer. counter drops by one each physics step. In the last 20 steps before zero, the
 * logo alpha falls by a twentieth of its starting value each step, and at zero the main camera's
 * transition handler gets FadeIn(7).
 */
using UnityEngine;

public class DHSplash : MonoBehaviour
{
	public SpriteRenderer logo;
	public int counter;

	private Color logocolor;
	private int fadestartcounter;
	private float alphadecrementer;

	private void Start()
	{
		Debug.Log (Achievement.Instance.ClearedStageCounter);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The selected stage starts at one past the SilverKey value.
		GameData.SelectedStage = GameData.SilverKey + 1;
		this.logocolor = this.logo.color;
		this.fadestartcounter = 20;
		// Dividing the starting alpha over 20 steps brings it to about zero just as counter
		// reaches zero.
		this.alphadecrementer = logocolor.a / fadestartcounter;
	}

	private void FixedUpdate()
	{
		this.counter--;

		if (this.counter == 0)
		{
			Camera.main.GetComponent<TransitionHandler>().FadeIn(7);
		}
		else if (this.counter < this.fadestartcounter)
		{
			this.logocolor.a -= this.alphadecrementer;
			this.logo.color = this.logocolor;
		}
	}
}
