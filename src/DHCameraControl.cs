/*
 * Runs an orthographic map camera that animates between a zoomed-out overview and a zoomed-in view
 * around target, and lets the player pan by dragging while zoomed in. Setting IsZoomIn, directly
 * or through changeOrientation, starts a transition. FixedUpdate runs that transition step by
 * step, changing orthographicSize by zoomingSpeed while moving toward target or the origin, and
 * Normalize keeps the position inside bounds scaled by the current zoom. Update handles dragging
 * and fling inertia only while isMoving is false, so panning is suspended during a transition.
 */
using UnityEngine;

public class DHCameraControl : MonoBehaviour
{

    public DHMapTutor maptutor;
    public Transform secondCamera;
    public Transform target;
    public Transform cloud;
    public Transform mapPath;

    public bool isZoomIn;
    public bool isMoving;
    public float maxZoomIn;
    public float maxZoomOut;
    public float zoomingSpeed;

    public float maxPosLeft;
    public float maxPosRight;
    public float maxPosTop;
    public float maxPosBottom;
    
    private float speedX;
    private float speedY;
    /// <summary>
    /// Zoom range. Divided by zoomingSpeed, it gives the number of FixedUpdate steps that a full
    /// transition takes.
    /// </summary>
    private float deltaZoomSize;
    private Vector3 pos;

    private Vector3 secondCameraWorldPos;
    /// <summary>
    /// Drag accumulators: xs and ys sum the per-frame finger movement, and xt and yt count the
    /// frames that moved. On release they give the fling speed.
    /// </summary>
    private float xs, xt;
    private float xtouchpos;
    private float xprevpos;
    private float xspeed;
    private float ys, yt;
    private float ytouchpos;
    private float yprevpos;
    private float yspeed;
    private readonly float defaultspeed = 2f;

	// Use this for initialization
	void Start () {
        deltaZoomSize = maxZoomOut - maxZoomIn;
        mapPath.gameObject.SetActive(false);
        cloud.gameObject.SetActive(false);
        // Set through the property so the cloud is hidden too. The first FixedUpdates then zoom in
        // from the inspector size toward maxZoomIn.
        IsZoomIn = true;
	}

    private void setPosY(float y)
    {
        pos = transform.position;
        pos.y = y;
        transform.position = pos;
    }

    private void setPosX(float x)
    {
        pos = transform.position;
        pos.x = x;
        transform.position = pos;
    }

    /// <summary>
    /// Scales the pan bounds by zoom. At maxZoomIn the factor is 1, and at maxZoomOut it is 0,
    /// which pins the camera to the origin. Example: with maxZoomIn 5, maxZoomOut 10 and size 7.5,
    /// the factor is 1 - 2.5/5 = 0.5, so a maxPosLeft of -8 allows x down to -4. Top is checked
    /// only when bottom did not clamp, and right only when left did not.
    /// </summary>
    private void Normalize()
    {
        // bottom
        float ext = maxPosBottom * (1 - (GetComponent<Camera>().orthographicSize - maxZoomIn) / (deltaZoomSize));
        if (transform.position.y < ext)
        {
            setPosY(ext);
        }
        else
        { //top
            ext = maxPosTop * (1 - (GetComponent<Camera>().orthographicSize - maxZoomIn) / (deltaZoomSize));
            if (transform.position.y > ext)
            {
                setPosY(ext);
            }
        }

        ext = maxPosLeft * (1 - (GetComponent<Camera>().orthographicSize - maxZoomIn) / (deltaZoomSize));
        if (transform.position.x < ext)
        {
            setPosX(ext);
        }
        else
        {
            ext = maxPosRight * (1 - (GetComponent<Camera>().orthographicSize - maxZoomIn) / (deltaZoomSize));
            if (transform.position.x > ext)
            {
                setPosX(ext);
            }
        }
    }

    public void changeOrientation()
    {
        IsZoomIn = !IsZoomIn;
    }

    void FixedUpdate()
    {
        if (isZoomIn && GetComponent<Camera>().orthographicSize > maxZoomIn)
        {
            if (!isMoving)
            {
                isMoving = true;
                // Spreads the distance to target over deltaZoomSize / zoomingSpeed steps. With a
                // range of 5, a speed of 0.1 and a target 10 units away, that is 50 steps of 0.2.
                // This first step only sets the speeds and shrinks the size.
                speedX = (target.position.x - transform.position.x) / (deltaZoomSize / zoomingSpeed);
                speedY = (target.position.y - transform.position.y) / (deltaZoomSize / zoomingSpeed);
            }
            else
            {
                transform.Translate(speedX, speedY, 0f);
                Normalize();
            }

            GetComponent<Camera>().orthographicSize -= zoomingSpeed;

            // On overshoot the size is clamped to maxZoomIn and the transition ends. The tutor is
            // shown if the tutorial is not done, otherwise it is reset with SetIndex(-1). The path
            // is revealed, and with a new silver key the hero moves to the new stage.
            if (GetComponent<Camera>().orthographicSize < maxZoomIn)
            {
                if (maptutor != null)
                {
                    if (!GameData.main.IsMapTutorDone)
                    {
                        maptutor.gameObject.SetActive(true);
                    }
                    else
                    {
                        maptutor.SetIndex(-1);
                    }
                }

                GetComponent<Camera>().orthographicSize = maxZoomIn;
                isMoving = false;
                mapPath.gameObject.SetActive(true);
                if (GameData.IsNewSilverKey)
                {
                    target.GetComponent<DHPionHeroes>().MoveToNewStage();
                }
            }
        }
        else if (!isZoomIn && GetComponent<Camera>().orthographicSize < maxZoomOut)
        {
            if (!isMoving)
            {
                isMoving = true;
                // Zooming out aims at the origin instead of target, over the same number of steps.
                speedX = (-transform.position.x) / (deltaZoomSize / zoomingSpeed);
                speedY = (-transform.position.y) / (deltaZoomSize / zoomingSpeed);
            }
            GetComponent<Camera>().orthographicSize += zoomingSpeed;
            if (GetComponent<Camera>().orthographicSize > maxZoomOut)
            {
                GetComponent<Camera>().orthographicSize = maxZoomOut;
                // Snaps exactly to the origin, dropping any leftover from the per-step moves, then
                // shows the clouds.
                transform.Translate(-transform.position.x, -transform.position.y, 0f);
                isMoving = false;
                cloud.gameObject.SetActive(true);
            }
            else
            {
                transform.Translate(speedX, speedY, 0f);
                Normalize();
            }
        }
    }

    /// <summary>
    /// Hides whichever of cloud or mapPath belongs to the view being left. FixedUpdate shows the
    /// other one when the transition ends.
    /// </summary>
    public bool IsZoomIn
    {
        get { return isZoomIn; }
        set
        {
            isZoomIn = value;
            if (isZoomIn)
            {
                cloud.gameObject.SetActive(false);
            }
            else
            {
                mapPath.gameObject.SetActive(false);
            }
        }
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, so FadeIn(2) is requested repeatedly
        // while Escape stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            Camera.main.GetComponent<TransitionHandler>().FadeIn(2);
        }

		if (!isMoving) {
			if (Input.GetMouseButtonUp (0)) {
				secondCameraWorldPos = secondCamera.GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
				// The fling speed is twice the average movement per moving frame: 3 units over 6
				// frames gives 0.5, so xspeed is 1.0. With no moving frames xs/xt is 0/0, a NaN
				// that fails every comparison below, so the final else zeroes it.
				xspeed = defaultspeed * (xs / xt);
				xs = 0;
				xt = 0;
				yspeed = defaultspeed * (ys / yt);
				ys = 0;
				yt = 0;
			} else if (Input.GetMouseButtonDown (0)) {
				secondCameraWorldPos = secondCamera.GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
				xspeed = 0;
				xtouchpos = secondCameraWorldPos.x;
				xprevpos = xtouchpos;
				yspeed = 0;
				ytouchpos = secondCameraWorldPos.y;
				yprevpos = ytouchpos;
			} else if (Input.GetMouseButton (0)) {
				secondCameraWorldPos = secondCamera.GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
				// Touches are sampled through secondCamera in either view, but the camera pans
				// only when zoomed in.
				if (isZoomIn) {
					xtouchpos = secondCameraWorldPos.x;
					// A frame without movement clears the accumulators, so pausing before release
					// leaves no fling.
					if (xtouchpos == xprevpos) {
						xspeed = 0;
						xs = 0;
						xt = 0;
					} else {
						xs += (xtouchpos - xprevpos);
						xt++;

						// Moves opposite to the finger, then clamps to the unscaled bounds, which
						// equal Normalize's bounds at maxZoomIn.
						transform.Translate (-(xtouchpos - xprevpos), 0, 0);
						xprevpos = xtouchpos;

						if (transform.position.x < maxPosLeft) {
							Vector3 ext = transform.position;
							ext.x = maxPosLeft;
							transform.position = ext;
						} else if (transform.position.x > maxPosRight) {
							Vector3 ext = transform.position;
							ext.x = maxPosRight;
							transform.position = ext;
						}
					}
					ytouchpos = secondCameraWorldPos.y;
					if (ytouchpos == yprevpos) {
						yspeed = 0;
						ys = 0;
						yt = 0;
					} else {
						ys += (ytouchpos - yprevpos);
						yt++;

						transform.Translate (0, -(ytouchpos - yprevpos), 0);
						yprevpos = ytouchpos;
						if (transform.position.y < maxPosBottom) {
							Vector3 ext = transform.position;
							ext.y = maxPosBottom;
							transform.position = ext;
						} else if (transform.position.y > maxPosTop) {
							Vector3 ext = transform.position;
							ext.y = maxPosTop;
							transform.position = ext;
						}
					}
				}
			} else if (xspeed > .1f || xspeed < -.1f || yspeed > .1f || yspeed < -.1f) {
				if (xspeed > .1f || xspeed < -.1f) {
					// Moves by the speed, then decays it by 0.9 each frame until it is within 0.1
					// of zero; starting from 1.0 this takes 22 frames. Passing a bound snaps to it
					// and stops that axis.
					transform.Translate (-xspeed, 0, 0);
					xspeed *= .9f;
					if ((xspeed > .1f && transform.position.x < maxPosLeft) || (xspeed < -.1f && transform.position.x > maxPosRight)) {
						Vector3 ext = transform.position;
						ext.x = xspeed < -.1f ? maxPosRight : maxPosLeft;
						transform.position = ext;
						xspeed = 0;
						xs = 0;
						xt = 0;
					}
				}
				if (yspeed > .1f || yspeed < -.1f) {
					transform.Translate (0, -yspeed, 0);
					yspeed *= .9f;
					if ((yspeed > .1f && transform.position.y < maxPosBottom) || (yspeed < -.1f && transform.position.y > maxPosTop)) {
						Vector3 ext = transform.position;
						ext.y = yspeed < -.1f ? maxPosTop : maxPosBottom;
						transform.position = ext;
						yspeed = 0;
						ys = 0;
						yt = 0;
					}
				}
			} else {
				xspeed = 0;
				yspeed = 0;
			}
		} else {
			// Leftover inertia is dropped while a zoom transition runs.
			xspeed = 0;
			yspeed = 0;
		}
    }
}
