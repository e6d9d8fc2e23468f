/*
 * Moves a boss along a WaypointBoss path and stops it at waypoint waypointAttack to fire before it
 * moves on. Each frame Update checks whether the boss has stopped at that waypoint and switches to
 * attack. It then counts down timeAttack and timeShot and toggles the animator and gun effect
 * around each shot. Shot plays two sounds and fires one bulletthat from each muzzle object at the
 * player.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class BossScrip : MonoBehaviour {
	//Attack define
	public float TIME_ATTACK = 0.6f;	
	public float TIME_SHOT = 0.25f;		
	
	private int ATTACK = 1;
	/// <summary>
	/// MOVE is never assigned, so it holds 0, and state switches between 0 for moving and 1 for
	/// attacking.
	/// </summary>
	private int MOVE;
	
	//waypoint moi duoc ban dan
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
	
	//du doan
	public int dudoan=80;
	
	Animator ani;
	
	public GameObject effect_gun;
	
	public Vector3 lech = new Vector3(0,-0.3f,0);
	
	// Use this for initialization
	void Start () {
		ani=gameObject.GetComponent<Animator>();
		
		state = MOVE;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		timeShot = 0;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GetComponent<WaypointBoss>().currentWaypoint==0){
			
			Destroy(gameObject);
		}
		
		
		if(!gameObject.GetComponent<WaypointBoss>().checkMove && gameObject.GetComponent<WaypointBoss>().currentWaypoint==waypointAttack){
			
			
			gameObject.GetComponent<WaypointBoss>().move=false;
			state=ATTACK;
		}
		
		
		if (state == ATTACK) {
			
			timeAttack -= Time.deltaTime;			
			timeShot -= Time.deltaTime;
			
			// TIME_SHOT cancels out, so this holds whenever timeShot is below 0.3, which turns the
			// animator and gun effect on just before each shot.
			if(TIME_SHOT-timeShot>TIME_SHOT-0.3f){
				ani.enabled=true;	
			
				//them khoi sung
				effect_gun.SetActive(true);
			}
			
			if(TIME_SHOT-timeShot>TIME_SHOT-2.6f &&TIME_SHOT-timeShot<TIME_SHOT-2.4f){
				ani.enabled=false;	
				
				
				//shottat
				effect_gun.SetActive(false);
			}
			
			
			// With the defaults of 0.6 and 0.25, volleys fire at about 0, 0.25 and 0.5 seconds, so
			// each attack phase gives three volleys.
			if(timeShot<=0){
				ani.enabled=true;	
				timeShot = TIME_SHOT;
				
				//neu ma waypoint = waypointAttack thi moi ban
				if(gameObject.GetComponent<WaypointBoss>().currentWaypoint==waypointAttack){
					Shot();
				}
				
			}
			
			if (timeAttack <= 0) {
				timeAttack = TIME_ATTACK;
				// Resetting timeShot to 0 makes the next attack phase fire on its first frame.
				timeShot = 0f;
				state = MOVE;
				gameObject.GetComponent<WaypointBoss>().move=true;
				ani.enabled=false;
				effect_gun.SetActive(false);
				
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
			// A moving player is aimed at with z shifted by GetVantoc() times dudoan, so a value
			// of 0.05 times 80 aims 4 units ahead. A still player is aimed at 0.7 above their
			// position.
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
