// A plain stand-in for UnityScript's runtime library: scripts say `using UnityScript.Lang;` and use
// nothing from it.
namespace UnityScript.Lang
{
	class LangNamespace { }
}
