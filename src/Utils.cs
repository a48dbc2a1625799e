using UnityEngine;

/// <summary>
/// Lengths are laid out for an 800 x 480 design screen and scaled to the present one.
/// </summary>
public class Utils {

	public static float getX(float x)
	{
		return x*Screen.width/800.0f;
	}

	public static float getY(float y)
	{
		return y*Screen.height/480.0f;
	}
}
