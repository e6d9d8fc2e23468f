/*
 * Moves its dfPanel off-screen to x = -1000 once its x has stayed positive for more than three
 * seconds.
 */
using UnityEngine;

public class Tatthongbao : MonoBehaviour {

	float time;
	void Start () {
		time = 0;
	}
	
	void Update () {
		if (GetComponent<dfPanel>().RelativePosition.x>0)
		{
			time += Time.deltaTime;
			if(time>3)
			{
				GetComponent<dfPanel>().RelativePosition=new Vector3(-1000,0,0);
				time=0;
			}
		}
	}
}
