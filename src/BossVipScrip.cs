/*
 * Keeps a boss firing at the player at random intervals without moving. It starts in the attack
 * state and stays there. Update counts timeShot down and toggles the animator and gun effect by
 * the time left. When timeShot reaches zero it rolls a new wait and calls Shot, which fires a
 * bullet from each muzzle at the player, or ahead of them if they move.
 */
using System;
using UnityEngine;
using com.dev.util.lib.Pathfinding;


public class BossVipScrip : MonoBehaviour {
	//Attack define
	public float TIME_ATTACK = 0.6f;	
	public float TIME_SHOT = 0.25f;		
	
	private int ATTACK = 1;
	private int MOVE;
	
	//waypoin ban
	public int waypointAttack=3;
	
	//state
	private int state;

	
	//TIME attack
	private float timeAttack;
	private float timeShot;
	
	//Player
	private GameObject player;	
	
	//vitriban
	public GameObject vitriban1;
	public GameObject vitriban2;
	public GameObject bulletthat;
	
	Animator ani;
	
	//du doan
	public int dudoan=80;
	
	public GameObject effect_gun;
	
	public Vector3 lech = new Vector3(0,-0.3f,0);
		
		
	void Start () {
		ani=gameObject.GetComponent<Animator>();
		
		state = ATTACK;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		timeShot = 0;		
		
		// Int Random.Range with bounds 0 and 4 returns 0 to 3.
		TIME_SHOT = UnityEngine.Random.Range(0,4);		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (state == ATTACK) {
			
			timeShot -= Time.deltaTime;
			
			// TIME_SHOT cancels from both sides, so this means timeShot is below 0.3.
			if(TIME_SHOT-timeShot>TIME_SHOT-0.3f){
				ani.enabled=true;	
			
				//them khoi sung
				effect_gun.SetActive(true);
			}
			
			// timeShot only passes through 2.4 to 2.6 after a wait of 3. Waits of 1 or 2 start
			// below that window, so the effect stays on from the previous shot.
			if(TIME_SHOT-timeShot>TIME_SHOT-2.6f &&TIME_SHOT-timeShot<TIME_SHOT-2.4f){
				ani.enabled=false;	
				
				
				//shottat
				effect_gun.SetActive(false);
			}
			
			
			if(timeShot<=0){
				
				if(ani.enabled){
					ani.enabled=true;	
				}				
				// A roll of 0 makes the next frame fire again, because timeShot then drops below
				// zero at once.
				timeShot = UnityEngine.Random.Range(0,4);	
				
				Shot();
				
				
			}
			
			
		}
		
		
	}
	
	
	private void Shot(){
		
		//am thanh ban + am thanh vachan
		
		GameObject.Find("ms").GetComponent<MusicControl>().play_bossban();
		GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
		
		GameObject b = (GameObject)Instantiate(bulletthat, vitriban1.transform.position, transform.rotation);

		//neu ma rambo the hien vtoc >0 thi du doan
		if(player.GetComponent<PlayerMove>().move){
			b.GetComponent<BulletScripBossthat>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z +player.GetComponent<PlayerMove>().GetVantoc()*dudoan));

		}else{
			b.GetComponent<BulletScripBossthat>().SetVantoc(player.transform.position+new Vector3(0,0.7f,0));

		}
		
		b = (GameObject)Instantiate(bulletthat, vitriban2.transform.position, transform.rotation);

		//neu ma rambo the hien vtoc >0 thi du doan
		if(player.GetComponent<PlayerMove>().move){
			b.GetComponent<BulletScripBossthat>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z +player.GetComponent<PlayerMove>().GetVantoc()*dudoan));

		}else{
			b.GetComponent<BulletScripBossthat>().SetVantoc(player.transform.position+new Vector3(0,0.63f,0));

		}
		
	}
}
