/*
 * Holds the player's shield flag and bullet count, plus one static flag.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour
{
	public static bool check_chieuden_nhanvat;

	public bool check_shield;

	public int total_bullet;
}
