// A plain stand-in for the LeanTween library: moves an object's local position linearly over
// the engine's frames.
using UnityEngine;

public static class LeanTween
{
	public static void moveLocal(GameObject target, Vector3 to, float seconds)
	{
		Vector3 from = target.transform.localPosition;
		float elapsed = 0;
		Engine.tweens.Add(dt =>
		{
			elapsed += dt;
			float f = elapsed >= seconds ? 1 : elapsed / seconds;
			target.transform.localPosition = from + (to - from) * f;
			return f < 1;
		});
	}
}
