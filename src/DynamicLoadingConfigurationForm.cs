/*
 * Declares a Unity component with no fields, methods or behavior of its own.
 */
using UnityEngine;

public class DynamicLoadingConfigurationForm : MonoBehaviour {

}
