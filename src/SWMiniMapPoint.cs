/*
 * Keeps a minimap marker lined up horizontally with the transform sopo by scaling sopo's local x
 * into minimap scroll units, and destroys the marker once sopo or the minimap is missing.
 */
using UnityEngine;

public class SWMiniMapPoint : MonoBehaviour {
    public SWUIMiniMap miniMap;
    public Transform sopo;
    public SpriteRenderer pentol;

    // Use this for initialization
    void Start () {
    	if(!miniMap){
    		miniMap = GetComponentInParent<SWUIMiniMap>();
    		if(!miniMap){
    			DestroyObject(gameObject);
    		}
    	}
    	if(!sopo){
    		DestroyObject(gameObject);
    	}
    }
    
    // Update is called once per frame
    void Update () {
        if(sopo && miniMap){
            // For example, with sopo at x 5, minmaxCameraX 10 and minmaxScroll 100, the marker
            // sits at x 50, with y forced to 0 and z kept.
            transform.localPosition = new Vector3(sopo.localPosition.x / miniMap.gameManager.stageBackground.minmaxCameraX * miniMap.minmaxScroll , 0f ,transform.localPosition.z);
        }else{
        	DestroyObject(gameObject);
        }
    }
}
