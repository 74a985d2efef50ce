// Stand-in for Control Freak's CFInput, the touch controls: a key counts as held when Input holds it.
using UnityEngine;

public static class CFInput
{
	public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
}
