using UnityEngine;

/// <summary>
/// Enemy bullet that cannot hurt the player directly but wears down the barrier.
/// </summary>
public class BulletScripDichGia : MonoBehaviour {

	public GameObject no_dandich;
	public GameObject hieuungkhoi;
	public GameObject hieuungno;
	
	
	public float tocdo = 10f;
	
	private Vector3 vantoc = new Vector3(0,0,0);
	
	
	private Vector3 dichj;
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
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
	
	
	
	void OnTriggerEnter(Collider hit){
		
		
		if(hit.gameObject.tag == "canhvat"){
			Physics.IgnoreCollision(hit.gameObject.collider, collider);
			
		}else if(hit.gameObject.tag == "rambo") {
			
			//neu mau ram bo bang 0 thi dan tat
			if(RamboState.hp_raochan <= 0){
				Destroy(gameObject);
				
		
			}
			
			//neu ma rambo giang vung va ban thi da tat qua dan va da phai
			if(RamboState.state == RamboState.RAMBO_NUP){
				if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
					Destroy(gameObject);
				}
			}
			
			if(!GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") && !GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
							
				//am thanh trung rao chan
				GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
				Destroy(gameObject);
				
				//them hieu ung phai dau
				if(RamboState.qualitys==4){
					// The hit effect lands up to 1 unit to either side on x.
					Instantiate(no_dandich,hit.transform.position+new Vector3(UnityEngine.Random.Range(-1f,1f), UnityEngine.Random.Range(0.1f,0.3f), 0), no_dandich.transform.rotation);
				}	
				
			}
			
			
			
			
		
		}else if(hit.gameObject.tag == "raochan"){
			//neu mau raochan =2 (2 tuc la tren tran thi tat qua dan va da phai)
			if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
				
				Physics.IgnoreCollision(hit.gameObject.collider, collider);
				
			}else{
				//am thanh trung rao chan
				GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
				//them hieu ung phai dau
				if(RamboState.qualitys==4){
					Instantiate(no_dandich, transform.position, no_dandich.transform.rotation);
				}
				Destroy(gameObject);	
				
				// Barrier hp only drops when check_huongdan is 1.
				if(RamboState.check_huongdan == 1){
					RamboState.hp_raochan -=1;
				}
				
				// Uses an exact ==0 test, so the barrier is destroyed once, on the hit that brings
				// it to 0.
				if(RamboState.hp_raochan==0){
					//am thanh no
					GameObject.Find("ms").GetComponent<MusicControl>().play_otono();

					Destroy(hit.gameObject);
					// The smoke effect is found by its spawned name "khoiraochan(Clone)"; renaming
					// the prefab breaks this lookup.
					Destroy(GameObject.Find("khoiraochan(Clone)"));
					if(RamboState.qualitys==4){
						Instantiate(hieuungno, hit.transform.position-new Vector3(0,0.5f,0), hieuungno.transform.rotation);
					}
				}
				
			}
			
		}
		
	}
}
