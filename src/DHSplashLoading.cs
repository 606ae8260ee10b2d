/*
 * Counts down each physics step and starts loading scene 6 asynchronously when the counter reaches
 * 50.
 */
using UnityEngine;

public class DHSplashLoading : MonoBehaviour
{
	public int counter;

	private void FixedUpdate()
	{
		this.counter--;

		if (this.counter == 50)
		{
			Application.LoadLevelAsync(6);
		}
	}
}
