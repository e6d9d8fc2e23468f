using UnityEngine;

public class CameraControl : MonoBehaviour
{
	// Set to shake the camera.
	public bool check_rung;
}
