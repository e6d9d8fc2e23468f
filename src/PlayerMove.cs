using UnityEngine;

public class PlayerMove : MonoBehaviour
{
	// True while the player walks on to the next fight.
	public bool move;

	public float vantoc = 0.1f;

	public float GetVantoc()
	{
		return vantoc;
	}

	public void SetMove()
	{
		move = true;
	}
}
