using UnityEngine;

public class Clothers : MonoBehaviour
{
	public float max_hprambo = 100f;

	// The health that the outfit adds.
	public float min_hprambo;
}
