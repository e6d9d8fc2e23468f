// Stand-in for the AutoFade script: nothing is drawn; it waits the fade-out time, then loads the
// level. A second call while one is fading is ignored.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	private static AutoFade fading;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (fading)
		{
			return;
		}
		fading = new GameObject("AutoFade").AddComponent<AutoFade>();
		fading.StartCoroutine(fading.Fade(level, fadeOutTime));
	}

	private IEnumerator Fade(string level, float fadeOutTime)
	{
		for (float t = 0; t < fadeOutTime; t += Time.deltaTime)
		{
			yield return null;
		}
		Application.LoadLevel(level);
	}
}
