/*
 * Scrolls the hero list by the vertical world-space drag distance between frames, and only while
 * the pointer is over this renderer. For example, moving from y 1.0 to 1.3 scrolls it by 0.3.
 */
using UnityEngine;

public class DHPickHeroesList : MonoBehaviour {

	public DHPickHeroesScroll scroll;

	private Vector3 worldpos;
	private float touchposy, prevposy;

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchposy = worldpos.y;
			
			prevposy = worldpos.y;
		} else if (Input.GetMouseButton(0)) {
			worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchposy = worldpos.y;
			
			if (prevposy != touchposy) {
				if(RendererExtensions.IsOnPoint(GetComponent<Renderer>(), worldpos)) {
					scroll.MoveList(touchposy - prevposy);
				}
				
				// This is updated even when the pointer is outside the renderer, so coming back
				// over it does not make the list jump.
				prevposy = touchposy;
			}
		}
	}

}
