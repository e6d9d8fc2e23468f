// Stand-in for the Google Analytics plug-in (not rebuilt): the component sets its static instance
// when it wakes and prints each screen it is told of.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	private void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalytics: screen " + title);
	}
}
