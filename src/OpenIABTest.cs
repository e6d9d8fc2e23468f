using UnityEngine;

public class OpenIABTest : MonoBehaviour
{
	// Time since the last purchase was started.
	public static float time;
}
