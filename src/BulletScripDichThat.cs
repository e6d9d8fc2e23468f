using UnityEngine;

/// <summary>
/// Enemy bullet that both damages the player and wears down the barrier. Its speed depends on the
/// game mode.
/// </summary>
public class BulletScripDichThat : MonoBehaviour {

	public GameObject no_dandich;
	public GameObject hieuungkhoi;
	public GameObject hieuungno;
	
	
	public float tocdo = 10f;
	
	private Vector3 vantoc = new Vector3(0,0,0);
	
	
	private Vector3 dichj;
	
	
	//tdoi mau
	private float time_doimau;
	
	private GameObject rambo;
	
	// Use this for initialization
	void Awake () {

		// The player is cached here so the frequent trigger checks avoid a scene search each time.
		rambo= GameObject.Find("Rambo");
		// Mode sets the speed to 7, 9 or 12. Any other mode keeps the inspector value.
		if(RamboState.mode==1){
			tocdo=7;
		}
		
		if(RamboState.mode==2){
			tocdo=9;
		}
		
		if(RamboState.mode==3){
			tocdo=12;
		}
		
		
	}
	
	/// <summary>
	/// The velocity is reapplied every physics step so the flight stays straight at a constant
	/// speed.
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
	
	
	
	void OnTriggerEnter(Collider hit){
		
		
		if(hit.gameObject.tag == "canhvat"){
			Physics.IgnoreCollision(hit.gameObject.collider, collider);
			
		}else if(hit.gameObject.tag == "rambo") {
			
			
			//neu mau ram bo bang 0 thi dan tat
			if(RamboState.hp_raochan <= 0){
				
				Destroy(gameObject);
				
				if(!rambo.GetComponent<TouchScreen>().check_shield){
					TouchScreen.check_chieuden_nhanvat=true;
					RamboState.hp_rambo--;
					GameObject.Find("ms").GetComponent<MusicControl>().playmeobiban();
					GameObject.Find("Main Camera").GetComponent<CameraControl>().check_rung = true;
					RamboState.combo=-1;
				}else{
					//hieu ung no
					if(RamboState.qualitys==4){
						Instantiate(no_dandich, transform.position, no_dandich.transform.rotation);
					}
				}
				
				
		
			}
			
			//neu ma rambo giang vung va ban thi da tat qua dan va da phai
			else if(RamboState.state == RamboState.RAMBO_NUP){
				//neu rambo nap dan va an nut ban thi khi dan pham vao rambo thi mat mau
				if(rambo.GetComponent<Animator>().GetBool("ban") || rambo.GetComponent<Animator>().GetBool("nemluudan")){
					Destroy(gameObject);
					
					if(!rambo.GetComponent<TouchScreen>().check_shield){
						TouchScreen.check_chieuden_nhanvat=true;
						RamboState.hp_rambo--;
						GameObject.Find("ms").GetComponent<MusicControl>().playmeobiban();
						GameObject.Find("Main Camera").GetComponent<CameraControl>().check_rung = true;
						RamboState.combo=-1;
					}else{
						//hieu ung no
						if(RamboState.qualitys==4){
							Instantiate(no_dandich, transform.position, no_dandich.transform.rotation);
						}
					}
				}
			}
			
			// An idle player behind the barrier takes no damage.
			if(!rambo.GetComponent<Animator>().GetBool("ban") && !rambo.GetComponent<Animator>().GetBool("nemluudan")){
							
				//am thanh trung rao chan
				GameObject.Find("ms").GetComponent<MusicControl>().playdandichtrungraochan();
				Destroy(gameObject);
				
				//them hieu ung phai dau
				if(RamboState.qualitys==4){
					Instantiate(no_dandich, transform.position, no_dandich.transform.rotation);
				}	
				
			}
			
			
			
			
		
		}else if(hit.gameObject.tag == "raochan"){
			//neu mau raochan =2 (2 tuc la tren tran thi tat qua dan va da phai)
			if(rambo.GetComponent<Animator>().GetBool("ban") || rambo.GetComponent<Animator>().GetBool("nemluudan")){
				
				// While the player is acting, the bullet ignores the barrier and can reach the
				// player.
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
				
				// With an exact ==0 test, the barrier and its smoke are removed on the hit that
				// reaches 0.
				if(RamboState.hp_raochan==0){
					//am thanh no
					GameObject.Find("ms").GetComponent<MusicControl>().play_otono();

					Destroy(hit.gameObject);
					Destroy(GameObject.Find("khoiraochan(Clone)"));
					if(RamboState.qualitys==4){
						Instantiate(hieuungno, hit.transform.position-new Vector3(0,0.5f,0), hieuungno.transform.rotation);
					}
				}
				
			}
			
		}
		
	}
}
