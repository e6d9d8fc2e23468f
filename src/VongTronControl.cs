using UnityEngine;

/// <summary>
/// The warning ring shown where an enemy is about to shoot from.
/// </summary>
public class VongTronControl : MonoBehaviour
{
	public void sety(Vector3 vitri)
	{
		transform.position = vitri;
	}
}
