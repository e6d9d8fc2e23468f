/*
 * Runs the gameplay tutorial as a state machine on the public state field, moving the pointer
 * bantay and rewriting the dfLabel on text for each step. Update checks the states in order, so a
 * state set earlier in the same frame runs its block in that frame. Steps advance on timers, when
 * named scene objects are gone, or when RamboState or TouchScreen flags change. Step 7 awards
 * achievement 36 once, saves the finished flag and loads the Loading scene.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour {
	public int state;
	public GameObject bantay;
	public GameObject text;
	public GameObject text1;
	float time,time2;
	bool check;
	void Start () {
		check = false;
		time = 0;
		time2 = 0;
		// Destroy is deferred, so the rest of Start still runs this frame even when the object is
		// being removed.
		if (RamboState.check_huongdan == 1) {
						Destroy (gameObject);
				}
		if(RamboState.check_huongdan==0)
		{
			Destroy(GameObject.Find("IconMission"));
			Destroy(GameObject.Find("MissionNumber"));
		}
		state = 0;
			bantay.SetActive(false);
		text.SetActive (false);
	}
	void Update () {
		// Waits more than 3 seconds, then removes text1 and falls through to step 1 in the same
		// Update.
		if (state == 0) {
						time += Time.deltaTime;
						if (time > 3) {
								state = 1;
								Destroy (text1);
						}
				}
		if (state == 1) {
						bantay.SetActive (true);
						text.SetActive (true);
						text.GetComponent<dfLabel> ().Text = "Tap screen to shot";//ban vao man hinh de ban sung
						// The pointer goes to Dich14 while it exists, otherwise to Dich11. When
						// neither is found, step 2 begins with RamboState.bullet reset to 1.
						if (GameObject.Find ("Dich14") != null) {
			
							bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (6, -163f, 0);
								bantay.transform.rotation = Quaternion.Euler (0, 0, 317);
								text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (45, -102, 0);
								
						} else if (GameObject.Find ("Dich11") != null) {
								bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (66, -11f, 0);
								bantay.transform.rotation = Quaternion.Euler (0, 0, 317);
								text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (93, 38, 0);
						}
			else
			{
				state = 2;
				RamboState.bullet=1;
			}
				}
		if (state == 2) {
						text.GetComponent<dfLabel> ().Text = "Tap again to reload";//ban tiep vao man hinh de nap dan
						bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (-258, 175f, 0);
						bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
						text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (-216, 68, 0);
						// Since bullet was reset to 1, it must rise by at least 2, to 3 or more,
						// before step 3 starts.
						if (RamboState.bullet > 2) {
								state = 3;
						}
				}
		// No code in this class leaves steps 3, 33 or 6, or enters 33, 4 or 7.
		if(state==3)
				{
						text.GetComponent<dfLabel> ().Text = "Tap grenade to change your weapon";//ban vao bom de thay doi ban
						bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (-191, 181f, 0);
						bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
						text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (-137, 79, 0);
				}
		if(state==33)
		{
			text.GetComponent<dfLabel> ().Text = "Tap to throw";//ban vao man hinh de nem bom
			bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (125, -10f, 0);
			bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
			text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (163, -73, 0);
		}
		if(state==4)
		{
			text.GetComponent<dfLabel> ().Text = "Tap here to active shield";//ban vao nut bat khien
			bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (-123f, 181f, 0);
			bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
			text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (-69, 79, 0);
			if(GameObject.Find("Rambo").GetComponent<TouchScreen>().check_shield)
			{
				state = 5;
			}
		}
		if(state==5)
		{
			text.GetComponent<dfLabel> ().Text = "Tap here to use extreme thunder";
			bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (-50f, 181f, 0);
			bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
			text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (-11, 68, 0);
			// check latches: once RamboState.check_vip is seen true it stays set, so the 4-second
			// countdown continues even if the flag clears.
			if(RamboState.check_vip)
			{
				check=true;
			}
			if(check)
			{
				time2+=Time.deltaTime;
				if(time2>4)
				{
					state = 6;
					Destroy(GameObject.Find("Dich12"));
					Destroy(GameObject.Find("Dich13"));
					Destroy(GameObject.Find("Dich15"));
					Destroy(GameObject.Find("Enemy_hama13"));
				}
			}

		}
		if(state==6)
		{
			text.GetComponent<dfLabel> ().Text = "Tap here when action button appear";
			bantay.GetComponent<dfSprite> ().RelativePosition = new Vector3 (398f, 181f, 0);
			bantay.transform.rotation = Quaternion.Euler (0, 0, 134);
			text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (-70, -79, 0);
			// Holding time at 0 throughout step 6 makes step 7's five-second wait start from zero.
			time=0;
		}
		if(state==7)
		{
			RamboState.number_grenede=0;
			RamboState.number_shield=0;
			RamboState.number_vip=0;
			// The stored flag lets the achievement and its notice happen only once, even though
			// the counters above are zeroed on every frame of step 7.
			if(AchievementState.achievement[36]==0)
					{
						AchievementState.achievement[36]=1;
						PlayerPrefs.SetInt("stateachievement36",1);
						GameObject.Find("Achievement").GetComponent<Achievement_Gameplay>().thongbao("100","Complete tutorial gameplay",3);
					}
			text.GetComponent<dfLabel> ().Text = "Good job!\nLet's play!";
			time+=Time.deltaTime;
			if(time>5)
			{
				RamboState.check_huongdan=1;
				PlayerPrefs.SetInt("huongdan",1);
				LoadInfo.saveAchievement();
				AutoFade.LoadLevel("Loading",0.8f,0.8f,Color.black);
			}
			bantay.SetActive(false);
			text.GetComponent<dfLabel> ().RelativePosition = new Vector3 (0, -148, 0);
		}
	}
}
