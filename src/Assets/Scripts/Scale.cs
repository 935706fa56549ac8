/*
 * Stretches the object's width and x position on start by the screen's aspect ratio relative to
 * 480:320; the new width is derived from the current height.
 */
using UnityEngine;

public class Scale : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Float division, so a 1080x1920 screen gives 518400 / 614400 = 0.84375.
        float xScale = (float)(480 * Screen.width) / (320 * Screen.height);
        float currentXscale = transform.localScale.y * xScale;
        float currentX = transform.localPosition.x * xScale;
        transform.localScale = new Vector3(currentXscale, transform.localScale.y, 0.1f);
        transform.localPosition = new Vector3(currentX, transform.localPosition.y, 0f);
    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
