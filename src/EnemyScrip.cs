/*
 * Drives an enemy that walks a WaypointAgent path, stops at waypointAttack for one short
 * TIME_ATTACK burst, then resumes walking. Update switches into the attack state from the agent's
 * flags, counts down the burst and shot timers, toggles the banthat and ban animator flags around
 * each shot, and calls Shot. Shot chooses a bullet prefab from RamboState settings and aims it at
 * the Rambo object.
 */
using com.dev.util.lib.Pathfinding;
using UnityEngine;

public class EnemyScrip : MonoBehaviour
{
	private int ATTACK = 1;

	public float TIME_ATTACK = 0.6f;

	public float TIME_SHOT = 0.25f;

	private int MOVE;

	private int state;

	private float timeAttack;

	private float timeShot;

	private GameObject player;

	public GameObject vitriban;

	public GameObject bulletthat;

	public GameObject bulletgia;

	public int waypointAttack;

	private Animator ani;

	public GameObject vongtron;

	public int dudoan = 80;

	public Vector3 lech = new Vector3(0f, -0.3f, 0f);

	private void Start()
	{
		ani = gameObject.GetComponent<Animator>();
		state = MOVE;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		// timeShot starts at 0, and the reset below sets it to 0 again, so the first shot fires on
		// the first frame of each attack.
		timeShot = 0f;
	}

	private void Update()
	{
		if (!gameObject.GetComponent<WaypointAgent>().checkMove && gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
		{
			gameObject.GetComponent<WaypointAgent>().move = false;
			state = ATTACK;
			ani.SetBool("banthat", true);
		}
		if (state != ATTACK)
		{
			return;
		}
		timeAttack -= Time.deltaTime;
		timeShot -= Time.deltaTime;
		// banthat is set on each shot and swapped for ban once 0.2 s of the 0.25 s interval has
		// passed. On entry timeShot is 0, so the swap happens at once.
		if (TIME_SHOT - timeShot > 0.2f)
		{
			ani.SetBool("banthat", false);
			ani.SetBool("ban", true);
		}
		// The vongtron object is spawned at the camera and given a point 0.5 above this enemy.
		// This happens only in the first 0.5 s and only while RamboState.check_hiencanhbao is set;
		// clearing the flag keeps it to one spawn until something sets it again.
		if (TIME_ATTACK - timeAttack < 0.5f && RamboState.check_hiencanhbao)
		{
			GameObject ring = Instantiate(vongtron, GameObject.Find("Main Camera").transform.position, vongtron.transform.rotation) as GameObject;
			ring.GetComponent<VongTronControl>().sety(transform.position + new Vector3(0f, 0.5f, 0f));
			RamboState.check_hiencanhbao = false;
			GameObject.Find("ms").GetComponent<MusicControl>().play_vongtron();
		}
		if (timeShot <= 0f)
		{
			timeShot = TIME_SHOT;
			ani.SetBool("banthat", true);
			if (gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
			{
				Shot();
			}
		}
		// With the defaults 0.6 and 0.25, a burst fires about three shots, near 0, 0.25 and 0.5 s,
		// before the timers reset and walking resumes. The enemy count drops only when this stop
		// was at waypoint 0.
		if (timeAttack <= 0f)
		{
			timeAttack = TIME_ATTACK;
			timeShot = 0f;
			state = MOVE;
			gameObject.GetComponent<WaypointAgent>().move = true;
			if (gameObject.GetComponent<WaypointAgent>().currentWaypoint == 0)
			{
				RamboState.number_enemy--;
			}
		}
	}

	private void Shot()
	{
		GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
		int realChance = 0;
		if (RamboState.mode == 1)
		{
			if (RamboState.level == 1)
			{
				realChance = 1;
			}
			else
			{
				realChance = 4;
			}
		}
		if (RamboState.mode == 2)
		{
			if (RamboState.level == 1)
			{
				realChance = 2;
			}
			else
			{
				realChance = 5;
			}
		}
		if (RamboState.mode == 3)
		{
			if (RamboState.level == 1)
			{
				realChance = 3;
			}
			else
			{
				realChance = 6;
			}
		}
		// Unless check_huongdan is 1, every shot uses bulletgia with no roll.
		if (RamboState.check_huongdan == 1)
		{
			// 1 to 9 from Random.Range; values up to realChance give a real bullet, so mode 1
			// level 1 gives 1 in 9.
			if (UnityEngine.Random.Range(1, 10) > realChance)
			{
				GameObject bullet = Instantiate(bulletgia, vitriban.transform.position, transform.rotation) as GameObject;
				if (player.GetComponent<PlayerMove>().move)
				{
					bullet.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
				}
				else
				{
					bullet.GetComponent<BulletScripDichGia>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
				}
			}
			else
			{
				GameObject bullet = Instantiate(bulletthat, vitriban.transform.position, transform.rotation) as GameObject;
				if (player.GetComponent<PlayerMove>().move)
				{
					bullet.GetComponent<BulletScripDichThat>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
				}
				else
				{
					bullet.GetComponent<BulletScripDichThat>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
				}
			}
		}
		else
		{
			GameObject bullet = Instantiate(bulletgia, vitriban.transform.position, transform.rotation) as GameObject;
			if (player.GetComponent<PlayerMove>().move)
			{
				bullet.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * dudoan));
			}
			else
			{
				bullet.GetComponent<BulletScripDichGia>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
			}
		}
	}

	public void Dead()
	{
		Destroy(gameObject);
	}

	public Vector3 Getlech()
	{
		return lech;
	}
}
