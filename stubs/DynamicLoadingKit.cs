// A plain stand-in for the Dynamic Loading Kit's base types: the kit streams the world in and out
// and calls a state switcher through these; here the host calls them.
using UnityEngine;

namespace DynamicLoadingKit
{
	public abstract class GameObjectStateSwitcherMonoBase : MonoBehaviour
	{
		public abstract void DeactivateGameObject(GameObject obj);
		public abstract void ActivateGameObject(GameObject obj);
	}

	public abstract class GameObjectStateSwitcherBase
	{
		public abstract void DeactivateGameObject(GameObject obj);
		public abstract void ActivateGameObject(GameObject obj);
	}
}
