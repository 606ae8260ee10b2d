using System;
using UnityEngine;

/// <summary>
/// Places one mini-map marker per hero or tower under this transform; minmaxScroll is the marker's
/// local half-width, drawn as a gizmo line.
/// </summary>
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
			this.gameManager = base.GetComponentInParent<SWGameManager>();
		}
		// A gameState of 0 means the manager has not been set up yet, so the mini-map triggers
		// SuperInit itself.
		if (this.gameManager.gameState == 0)
		{
			this.gameManager.SuperInit();
		}
	}
	
	public void AddMiniMapPoint(SWTower tower)
	{
		if (tower && this.pointTower)
		{
			SWMiniMapPoint swminiMapPoint = UnityEngine.Object.Instantiate<SWMiniMapPoint>(this.pointTower);
			swminiMapPoint.transform.parent = base.transform;
			swminiMapPoint.sopo = tower.transform;
			// Every tower marker uses enemyColor, whatever side the tower is on.
			swminiMapPoint.pentol.color = this.enemyColor;
		}
	}
	
	public void AddMiniMapPoint(SWHero hero)
	{
		if (hero && this.point)
		{
			SWMiniMapPoint swminiMapPoint = UnityEngine.Object.Instantiate<SWMiniMapPoint>(this.point);
			swminiMapPoint.transform.parent = base.transform;
			// Maps camera range to marker range: with minmaxCameraX 20 and minmaxScroll 5, a hero
			// at x 8 starts at local x 2. Throws if minmaxCameraX is 0.
			swminiMapPoint.transform.localPosition = new Vector3(hero.transform.localPosition.x / this.gameManager.stageBackground.minmaxCameraX * this.minmaxScroll, 0f, swminiMapPoint.transform.localPosition.z);
			swminiMapPoint.sopo = hero.transform;
			if (hero.isEnemy)
			{
				swminiMapPoint.pentol.color = this.enemyColor;
			}
			else
			{
				swminiMapPoint.pentol.color = this.playerColor;
			}
		}
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.DrawLine(new Vector3(base.transform.position.x - this.minmaxScroll, base.transform.position.y, base.transform.position.z), new Vector3(base.transform.position.x + this.minmaxScroll, base.transform.position.y, base.transform.position.z));
	}
}
