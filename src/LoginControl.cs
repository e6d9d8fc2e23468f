/*
 * Requests a Chartboost interstitial at the default location twice on start. Clicks on its UI
 * controls are routed by control name into static flags or scene loads.
 */
using UnityEngine;

public class LoginControl : MonoBehaviour
{
	private void Start()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	private void Update()
	{
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		// These three buttons set flags on ExampleUserManager and do nothing else here.
		if (control.name == "Bt_login")
		{
			ExampleUserManager.check_login = true;
		}
		if (control.name == "Bt_register")
		{
			ExampleUserManager.check_register = true;
		}
		if (control.name == "Bt_Logout")
		{
			ExampleUserManager.check_logout = true;
		}
		if (control.name == "Bt_back")
		{
			AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		}
		if (control.name == "Bt_next")
		{
			AutoFade.LoadLevel("Mode", 0.8f, 0.8f, Color.black);
		}
	}
}
