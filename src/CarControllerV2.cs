using UnityEngine;

/// <summary>
/// The car's controller: Rotation feeds it the wheel's steer input, and Reset stops the car by
/// putting that input back to neutral.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

	public float steerInput;			//-1 full left .. 1 full right

	public void Reset()
	{
		steerInput=0;
	}
}
