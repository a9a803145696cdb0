using UnityEngine;

/// <summary>
/// Buys products from the app store and grants what each product id names.
/// </summary>
public class GUIStoreController : MonoBehaviour {
	
	public void purchaseProduct (string productId) {
		
		if (AppStore.Purchase(productId))
		{
			if (productId == "com.obvito.holepass3")
				PlayerPrefs.SetInt("hallPass", PlayerPrefs.GetInt("hallPass") + 3);
			else if (productId == "com.obvito.jumpball20")
				PlayerPrefs.SetInt("jumpBall", PlayerPrefs.GetInt("jumpBall") + 20);
			else if (productId == "com.obvito.retry20")
				PlayerPrefs.SetInt("shotRetry", PlayerPrefs.GetInt("shotRetry") + 20);
			
			// 999999 marks an unlimited count.
			if (productId == "com.obvito.infiniteholepass" || productId == "com.obvito.infinitepackage")
				PlayerPrefs.SetInt("hallPass", 999999);
			if (productId == "com.obvito.infinitejump" || productId == "com.obvito.infinitepackage")
				PlayerPrefs.SetInt("jumpBall", 999999);
			if (productId == "com.obvito.infiniteretry" || productId == "com.obvito.infinitepackage")
				PlayerPrefs.SetInt("shotRetry", 999999);
			
			// Any purchase gets rid of ads.
			PlayerPrefs.SetInt("noads", 1);
		}
		
		// Closes the "Please Hold Tight..." dialog that BuyProduct opened, paid or not.
		DialogHandler.Clear();
	}
}
