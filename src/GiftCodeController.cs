/*
 * Checks a gift code against a web service and reports the result through static callbacks. init
 * stores the product and channel IDs, registerCallBack stores the success and failure delegates,
 * and checkGiftCode starts a coroutine. The coroutine formats the URL, waits for the reply, parses
 * it as XML and calls one of the delegates. The IDs and delegates are static, so every instance
 * shares them.
 */
using UnityEngine;
using System.Collections;
using com.evrotra.amazon.email;

public class GiftCodeController : MonoBehaviour {
	public delegate void OnFailure(string errorDescription);
	public delegate void OnSuccess(int amount);

	public static bool IS_DEBUG = true;	
	private static int productID;
	private static int channelID;	
	private string giftCode = string.Empty;
	
	public static string checkGiftCodeURL = "https://card.giftcode.example/default/checkcode/index/product_id/{0}/code/{1}/kenh/{2}";
	
	private static OnSuccess onSuccess;
	private static OnFailure onFailure;

	public static void init(int productID, int channelID)
	{
		GiftCodeController.productID = productID;
		GiftCodeController.channelID = channelID;
	}

	public void checkGiftCode(string giftCode)
	{
		StartCoroutine(checkGiftCodeCoroutine(giftCode));
	}

	public static void registerCallBack(OnSuccess onSuccess, OnFailure onFailure)
	{
		GiftCodeController.onSuccess = onSuccess;
		GiftCodeController.onFailure = onFailure;
	}

	public static void unregisterCallBack()
	{
		onSuccess = null;
		onFailure = null;
	}

	private IEnumerator checkGiftCodeCoroutine(string giftCode)
	{
		// The format slots take the product ID, the code and the channel ID, in that order.
		WWW www = new WWW(string.Format(checkGiftCodeURL, productID, giftCode, channelID));
		yield return www;

		if(!string.IsNullOrEmpty(www.text))
		{
			if(IS_DEBUG)
			{
				Debug.Log("Result: " + www.text);
			}

			XMLParser xmlParser = new XMLParser(www.text);
			XMLElement xmlElement = xmlParser.Parse();

			// Any reply text containing "error" counts as a failure, and the value at child 0,
			// child 0 is passed on as the description.
			if(www.text.Contains("error"))
			{
				if(onFailure != null)
				{
					onFailure(xmlElement.Children[0].Children[0].value);
				}
			}
			else if(onSuccess != null)
			{
				int value = 0;
				try
				{
					// The amount is read from child 2, child 0; if reading or parsing it throws,
					// the raw reply goes to onFailure and the coroutine ends without calling
					// onSuccess.
					value = int.Parse(xmlElement.Children[2].Children[0].value);
				}
				catch
				{
					if(onFailure != null)
					{
						onFailure(www.text);
					}
					yield break;
				}

				onSuccess(value);
			}
		}

		// This is checked separately from the text, so a request error reaches onFailure even
		// after the text branch has run.
		if(!string.IsNullOrEmpty(www.error))
		{
			if(IS_DEBUG)
			{
				Debug.Log("Result: " + www.error);
			}

			if(onFailure != null)
			{
				onFailure(www.error);
			}
		}
	}
}
