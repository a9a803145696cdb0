using UnityEngine;

/// <summary>
/// Shows and hides the native progress dialog.
/// </summary>
public static class DialogHandler {
	
	public static void ShowDialog (string title, string message) {
		EtceteraAndroid.showProgressDialog(title, message);
	}
	
	public static void Clear () {
		EtceteraAndroid.hideProgressDialog();
	}
}
