/*
 * Escape or the back button returns to the menu. Any other click sets the RamboState mode, logs
 * the choice to analytics if an instance exists, and opens the map chooser.
 */
using UnityEngine;

public class ModeControl : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		}
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "Bt_back")
		{
			AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		}
		else
		{
			if (control.name == "Bt_easy")
			{
				RamboState.mode = 1;
				if (GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("Choose mode Easy");
				}
			}
			if (control.name == "Bt_normal")
			{
				RamboState.mode = 2;
				if (GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("Choose mode Medium");
				}
			}
			if (control.name == "Bt_hardest")
			{
				RamboState.mode = 3;
				if (GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("Choose mode NightMare");
				}
			}
			// This runs for every control other than back, so an unmatched name still loads the
			// map chooser without changing the mode.
			AutoFade.LoadLevel("ChooseMap", 0.7f, 0.7f, Color.black);
		}
	}
}
