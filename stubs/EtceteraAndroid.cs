// A plain stand-in for the Etcetera plug-in's native Android dialogs: it keeps the progress
// dialog shown, or none.
public static class EtceteraAndroid
{
	/// <summary>The title of the progress dialog shown, or null when none is.</summary>
	public static string progressDialog;

	public static void showProgressDialog(string title, string message) { progressDialog = title; }
	public static void hideProgressDialog() { progressDialog = null; }
}
