/*
 * Adds minimap markers for towers and heroes as children of this object, each tracking its unit
 * through sopo and coloured by side. Start takes the game manager from a parent if none is
 * assigned, and runs SuperInit while gameState is 0.
 */
using UnityEngine;

public class SWUIMiniMap : MonoBehaviour
{
	public SWGameManager gameManager;
	public float minmaxScroll;
	public SWMiniMapPoint point;
	public SWMiniMapPoint pointTower;
	public Color playerColor;
	public Color enemyColor;
	
	private void Start()
	{
		if (this.gameManager == null)
		{
			this.gameManager = GetComponentInParent<SWGameManager>();
		}
		if (this.gameManager.gameState == 0)
		{
			this.gameManager.SuperInit();
		}
	}
	
	public void AddMiniMapPoint(SWTower tower)
	{
		// Tower markers are always enemy-coloured; nothing is added if the tower or the prefab is
		// missing.
		if (tower && this.pointTower)
		{
			SWMiniMapPoint miniMapPoint = Instantiate(this.pointTower);
			miniMapPoint.transform.parent = transform;
			miniMapPoint.sopo = tower.transform;
			miniMapPoint.pentol.color = this.enemyColor;
		}
	}
	
	public void AddMiniMapPoint(SWHero hero)
	{
		if (hero && this.point)
		{
			SWMiniMapPoint miniMapPoint = Instantiate(this.point);
			miniMapPoint.transform.parent = transform;
			// Maps the hero's x from the camera range onto ±minmaxScroll: with minmaxCameraX 10
			// and minmaxScroll 2, a hero at 5 gives 1.
			miniMapPoint.transform.localPosition = new Vector3(hero.transform.localPosition.x / this.gameManager.stageBackground.minmaxCameraX * this.minmaxScroll, 0f, miniMapPoint.transform.localPosition.z);
			miniMapPoint.sopo = hero.transform;
			if (hero.isEnemy)
			{
				miniMapPoint.pentol.color = this.enemyColor;
			}
			else
			{
				miniMapPoint.pentol.color = this.playerColor;
			}
		}
	}
	
	private void OnDrawGizmos()
	{
		// Draws the ±minmaxScroll span around this object in the editor.
		Gizmos.DrawLine(new Vector3(transform.position.x - this.minmaxScroll, transform.position.y, transform.position.z), new Vector3(transform.position.x + this.minmaxScroll, transform.position.y, transform.position.z));
	}
}
