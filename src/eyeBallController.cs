/*
 * While a tool drag is flagged, the eye follows the pointer: world x 3 becomes local x 0.1.
 */
using UnityEngine;
public class eyeBallController : MonoBehaviour
{
	public static bool isdragging = false;
	void Start ()
	{
	}		
	void Update ()
	{
		if(isdragging)
		{
			Vector2 value = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float xpos = value.x / 3f *0.1f;
			float ypos  = value.y / 6f *0.1f;
			transform.localPosition = new Vector2 (xpos,ypos);
		}
	}
}
