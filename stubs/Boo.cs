// A plain stand-in for Boo's runtime library: scripts say `using Boo.Lang;` and use nothing from it.
namespace Boo.Lang
{
	class LangNamespace { }
}
