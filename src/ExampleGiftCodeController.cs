/*
 * Draws a test form for a product ID, channel ID and gift code, and on Check passes them to the
 * gift-code checker. It logs whatever amount or error the checker's callbacks report. Start
 * registers the two log methods as the checker's static callbacks before any check can run.
 */
using UnityEngine;

public class ExampleGiftCodeController : MonoBehaviour {

	public GiftCodeController giftController;

	private string productIDString = string.Empty;
	private string channelIDString = string.Empty;
	private string giftCode = string.Empty;
	
	// Use this for initialization
	void Start () {
		GiftCodeController.registerCallBack(OnSuccess, OnFailure);
	}
	
	void OnGUI()
	{
		// Scales the GUI from an 800 by 480 layout to the real screen, so on a 1600 by 960 screen
		// every rect is drawn at twice its size.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 800.0f, Screen.height / 480.0f, 1.0f));
		
		GUI.Label(new Rect(50.0f, 25.0f, 75.0f, 25.0f), "Product ID");
		productIDString = GUI.TextField(new Rect(125.0f, 25.0f, 200.0f, 25.0f), productIDString);

		GUI.Label(new Rect(50.0f, 75.0f, 75.0f, 25.0f), "Channel ID");
		channelIDString = GUI.TextField(new Rect(125.0f, 75.0f, 200.0f, 25.0f), channelIDString);

		GUI.Label(new Rect(50.0f, 125.0f, 75.0f, 25.0f), "Gift code");
		giftCode = GUI.TextField(new Rect(125.0f, 125.0f, 200.0f, 25.0f), giftCode);
		
		if (GUI.Button(new Rect(125.0f, 175.0f, 200.0f, 50.0f), "Check"))
		{
			// Text that int.Parse rejects, including an empty field, falls back to ID 1; the
			// channel ID below works the same way.
			int productID = 1;
			try
			{	
				productID = int.Parse(productIDString);
			}
			catch
			{
				productID = 1;
			}

			int channelID = 1;
			try
			{
				channelID = int.Parse(channelIDString);
			}
			catch
			{
				channelID = 1;
			}

			// init must come first, because the request URL reads these static IDs when the check
			// starts.
			GiftCodeController.init(productID, channelID);
			giftController.checkGiftCode(giftCode);
		}
	}

	public void OnSuccess(int amount)
	{
		Debug.Log(amount);
	}

	public void OnFailure(string errorDescription)
	{
		Debug.Log(errorDescription);
	}
}
