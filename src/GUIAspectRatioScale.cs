/*
 * Sets this object's scale once at start, stretching its height by the screen's width-to-height
 * ratio.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour 
{
	Transform myTrans;
	float widthHeightRatio;
	
	// Scaling ratio
	public Vector2 scaleOnRatio1 = new Vector2(.1f, .1f); 
	
	void Start ()
	{
		myTrans = transform;
		SetScale();
	}
	
	void SetScale()
	{
		widthHeightRatio = (float)Screen.width / (float)Screen.height;
		// On a 1920x1080 screen the ratio is about 1.78, so the default y scale becomes about
		// 0.178 while x stays 0.1.
		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
	}
}
