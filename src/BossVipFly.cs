/*
 * Fires bursts at the player from two spinning gun barrels and never moves. A random timer of 5 to
 * 9 whole seconds counts down. Once it passes zero, check_shot stays on for 1.5 seconds, and
 * during that time the barrels spin, the gun effect shows and Shot fires a pair of aimed bullets
 * every 0.5 seconds. Then the timer is rolled again and the effect is hidden.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class BossVipFly : MonoBehaviour {
	
	//Attack define
	public float TIME_ATTACK = 0.6f;	
	public float TIME_SHOT = 0.25f;		
	
	private int ATTACK = 1;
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
	
	//animaion
	private float TIME_ROTATE;

	public bool check_shot;
	
	private float time_check_shot;
	
	public Transform sung1;
	public Transform sung2;
	
	public GameObject effect_gun;
	
	
	public Vector3 lech = new Vector3(0,-0.3f,0);
	
	// Use this for initialization
	void Start () {
		
		check_shot=false;
		// The int overload of Random.Range leaves out its upper bound, so this gives 5 to 9.
		time_check_shot=UnityEngine.Random.Range(5,10);
		
		state = ATTACK;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		timeShot = 0;
		
		TIME_SHOT = UnityEngine.Random.Range(5,10);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		time_check_shot -= Time.deltaTime;
		if(time_check_shot<0){
			check_shot=true;
			
			// Below -1.5 the burst ends. This runs before the check_shot test, so nothing fires on
			// that frame and the effect stays hidden.
			if(time_check_shot<-1.5f){
				check_shot=false;
				time_check_shot=UnityEngine.Random.Range(5,10);
				

	
				effect_gun.SetActive(false);
				
			}
			
			
		}
		
		if(check_shot){
			
			
			effect_gun.SetActive(true);
			
			
			//quay vong
			sung1.Rotate(1500*Time.deltaTime,0,0);
			sung2.Rotate(1500*Time.deltaTime,0,0);
			
			
			timeShot -= Time.deltaTime;			
		


			if(timeShot<=0){
				// timeShot is not reset between bursts, so a burst may start with time left over.
				// At 0.5-second spacing, a 1.5-second burst fires three or four volleys.
				timeShot = 0.5f;
				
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
			b.GetComponent<BulletScripBossthat>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc()*dudoan));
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
