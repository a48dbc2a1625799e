// Stand-in for the on-screen joystick, an input device: the host sets its position, x to turn and
// y to walk, each within -1..1.
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Vector2 position;
}
