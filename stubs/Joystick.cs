// A plain stand-in for the on-screen touch joystick: its position is set by the touch screen,
// here by the host.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
}
