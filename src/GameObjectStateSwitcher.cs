using UnityEngine;

using DynamicLoadingKit;

/// <summary>
///   <para>Activates or deactivates game objects to boost rendering performance</para>
/// </summary>
[AddComponentMenu("Dynamic Loading Kit/Miscellaneous/Game Object State Switcher")]
public class GameObjectStateSwitcher : GameObjectStateSwitcherMonoBase {

    /// <summary>
    /// Sealed so subclasses keep plain SetActive switching. A null obj throws here.
    /// </summary>
    public sealed override void DeactivateGameObject(GameObject obj) {
        obj.SetActive(false);
    }

    public sealed override void ActivateGameObject(GameObject obj) {
        obj.SetActive(true);
    }
}
