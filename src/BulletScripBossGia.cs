using System;
using UnityEngine;

/// <summary>
/// Boss bullet that never lowers player hp. It is only removed, or allowed to pass, depending on
/// the player's actions.
/// </summary>
public class BulletScripBossGia : MonoBehaviour {

	public float tocdo = 10f;
	
	private Vector3 vantoc = new Vector3(0,0,0);
	
	
	private Vector3 dichj;
	
	
	//hieu ung no dan khi do dan
	public GameObject no_dandich;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The velocity is reapplied every physics step, so gravity or contacts cannot bend the
	/// straight path.
	/// </summary>
	void FixedUpdate() {
		//them van toc cho vien dan
		rigidbody.velocity = vantoc ;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//tao du gia toc do cho vien dan do
	public void SetVantoc(Vector3 dichden){
		//vien dan di vao dinh do, nhan cho gia toc do 
		vantoc = (dichden - transform.position).normalized*tocdo;
	}
	
	
	
	/// <summary>
	/// Destroy is deferred, so several branches below can still run in the same call.
	/// </summary>
	void OnTriggerEnter(Collider hit){
		
		
		if(hit.gameObject.tag == "canhvat"){
			// Scenery is made non-colliding for this pair so the bullet flies through it.
			Physics.IgnoreCollision(hit.gameObject.collider, collider);
			
		}else if(hit.gameObject.tag == "rambo") {
			
			//neu mau ram bo bang 0 thi dan tat
			if(RamboState.hp_raochan <= 0){
				Destroy(gameObject);
				
		
			}
			
			//neu ma rambo giang vung va ban thi da tat qua dan va da phai
			if(RamboState.state == RamboState.RAMBO_NUP){
				// While the player is in the RAMBO_NUP state and shooting or throwing, the bullet
				// is removed with no effect.
				if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
					Destroy(gameObject);
				}
			}
			
			// An idle player counts as covered, so the hit just plays the barrier sound.
			if(!GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") && !GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
							
				//am thanh trung rao chan
				GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
				Destroy(gameObject);
				
				//them hieu ung phai dau
				if(RamboState.qualitys==4){
					Instantiate(no_dandich,hit.transform.position+new Vector3(UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(0.1f,0.3f), 0), no_dandich.transform.rotation);
				}	
				
			}
			
			
			
			
		
		}else if(hit.gameObject.tag == "raochan"){
			//neu mau raochan =2 (2 tuc la tren tran thi tat qua dan va da phai)
			if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
				
				// While the player shoots or throws, the bullet passes through the barrier toward
				// the player.
				Physics.IgnoreCollision(hit.gameObject.collider, collider);
				
			}else{
				//am thanh trung rao chan
				GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
				//them hieu ung phai dau
				if(RamboState.qualitys==4){
					Instantiate(no_dandich, transform.position, no_dandich.transform.rotation);
				}
				Destroy(gameObject);	
				
			}
			
		}
		
	}
}
