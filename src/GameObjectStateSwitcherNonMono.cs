using UnityEngine;

using DynamicLoadingKit;

/// <summary>
///   <para>Skeletal implementation of class that activates or deactivates game objects to boost rendering performance</para>
/// </summary>
public class GameObjectStateSwitcherNonMono : GameObjectStateSwitcherBase {

    /// <summary>
    /// Sealed, matching the component's switching; a null obj throws here.
    /// </summary>
    public sealed override void DeactivateGameObject(GameObject obj) {
        obj.SetActive(false);
    }

    public sealed override void ActivateGameObject(GameObject obj) {
        obj.SetActive(true);
    }
}
