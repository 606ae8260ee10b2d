/*
 * Drifts a cloud horizontally each frame and respawns it at the far edge after it has passed the
 * centre and is no longer seen by the main camera.
 */
using UnityEngine;

public class DHCloudMove : MonoBehaviour {

    public float speed;

    // Use this for initialization
    void Start () {
        // A negative inspector speed yields a positive random speed, and any other value yields a
        // negative one.
        speed = Random.Range(0.001f, 0.01f) * ((speed < 0) ? 1 : -1);
        Vector3 temp = transform.position;
        temp.x = Random.Range(-18f, 18f) * ((speed < 0) ? 1 : -1);
        temp.y = Random.Range(-12.59f, 12.59f);
        transform.position = temp;
	}

    void initCloud()
    {
        speed = Random.Range(0.001f, 0.01f) * ((speed < 0) ? -1 : 1);
        Vector3 temp = transform.position;
        // Keeps the direction and restarts at x = 31 on the side opposite its travel, so a
        // leftward cloud starts at +31.
        temp.x = 31 * ((speed < 0) ? 1 : -1);
        temp.y = Random.Range(-12.59f, 12.59f);
        transform.position = temp;
    }

	// Update is called once per frame
	void Update () {

        transform.Translate(speed, 0, 0);
        if ( ( transform.position.x < 0 && speed < 0 && !GetComponent<Renderer>().IsVisibleFrom( Camera.main ) )
            || ( transform.position.x > 0 && speed > 0 && !GetComponent<Renderer>().IsVisibleFrom( Camera.main ) ) )
        {
            initCloud();
        }
    }
}
