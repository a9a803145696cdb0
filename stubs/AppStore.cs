// A plain stand-in for the app store's billing: nothing is ever paid. It answers unpaid; only a
// test's own call may make it pay.
public static class AppStore
{
	internal static bool pays;

	public static bool Purchase(string productId) => pays;
}
