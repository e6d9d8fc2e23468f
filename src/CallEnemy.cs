/*
 * Shows enemies one at a time: Start activates the first, SetNext hides the current one and
 * advances state, and GoiQuai activates the enemy at the new index.
 */
using UnityEngine;

using com.dev.util.lib.Pathfinding;

public class CallEnemy : MonoBehaviour {
	
	public GameObject[] enemies;
	private GameObject player;
	private int state;
	
	
	// Use this for initialization
	void Start () {
		
		player = GameObject.Find("Rambo");
		
		enemies[0].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetNext(){
		
		// Needs state below enemies.Length, which GoiQuai checks but this line does not.
		enemies[state].SetActive(false);
		
		//new
		state++;
		
		RamboState.hp_raochan = RamboState.HP_RAOCHAN;
		
		player.GetComponent<PlayerMove>().SetMove();
		
		
	}
	
	
	public void GoiQuai(){
		
		if(state<enemies.Length){
			enemies[state].SetActive(true);
			RamboState.number_enemy=0;
			
		}
		
	}
	
}
