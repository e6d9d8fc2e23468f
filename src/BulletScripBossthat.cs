using UnityEngine;

/// <summary>
/// Boss bullet that costs the player 1 hp when the barrier is gone or when the player exposes
/// itself. An active shield absorbs the hit instead.
/// </summary>
public class BulletScripBossthat : MonoBehaviour {

	public float tocdo = 10f;
	
	private Vector3 vantoc = new Vector3(0,0,0);
	
	public int satthuong=2;
	
	
	private Vector3 dichj;
	
	
	//hieu ung no dan khi do dan
	public GameObject no_dandich;
	
	//tdoi mau
	private float time_doimau;

	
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
				
				if(!GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield){
					// Only 1 hp is taken per hit here, independent of the satthuong field.
					RamboState.hp_rambo--;
					TouchScreen.check_chieuden_nhanvat=true;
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
				if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
					Destroy(gameObject);
					if(!GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield){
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
			
			// An idle player is covered by the barrier, so no hp is lost.
			if(!GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") && !GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
							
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
			if(GameObject.Find("Rambo").GetComponent<Animator>().GetBool("ban") || GameObject.Find("Rambo").GetComponent<Animator>().GetBool("nemluudan")){
				
				// The bullet passes through the barrier only while the player is shooting or
				// throwing.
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
