using System;
using com.dev.util.lib.Pathfinding;
using UnityEngine;

/// <summary>
/// Enemy on a WaypointAgent path that stops at waypointAttack, fires for TIME_ATTACK seconds, then
/// walks on.
/// </summary>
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
		ani = base.gameObject.GetComponent<Animator>();
		state = MOVE;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		timeShot = 0f;
	}

	private void Update()
	{
		// Arrival is the agent having stopped exactly at waypointAttack.
		if (!base.gameObject.GetComponent<WaypointAgent>().checkMove && base.gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
		{
			base.gameObject.GetComponent<WaypointAgent>().move = false;
			state = ATTACK;
			ani.SetBool("banthat", value: true);
		}
		if (state != ATTACK)
		{
			return;
		}
		timeAttack -= Time.deltaTime;
		timeShot -= Time.deltaTime;
		// The firing animation is switched on once 0.2 s have passed since the last shot timer
		// reset; timeShot starts at 0, so the first frame fires at once.
		if (TIME_SHOT - timeShot > 0.2f)
		{
			ani.SetBool("banthat", value: false);
			ani.SetBool("ban", value: true);
		}
		// One warning ring per shared flag, shown in the first half second of the attack.
		if (TIME_ATTACK - timeAttack < 0.5f && RamboState.check_hiencanhbao)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(vongtron, GameObject.Find("Main Camera").transform.position, vongtron.transform.rotation) as GameObject;
			gameObject.GetComponent<VongTronControl>().sety(base.transform.position + new Vector3(0f, 0.5f, 0f));
			RamboState.check_hiencanhbao = false;
			GameObject.Find("ms").GetComponent<MusicControl>().play_vongtron();
		}
		if (timeShot <= 0f)
		{
			timeShot = TIME_SHOT;
			ani.SetBool("banthat", value: true);
			if (base.gameObject.GetComponent<WaypointAgent>().currentWaypoint == waypointAttack)
			{
				Shot();
			}
		}
		// With the default 0.6 s attack and 0.25 s between shots, each stop fires about three
		// shots.
		if (timeAttack <= 0f)
		{
			timeAttack = TIME_ATTACK;
			timeShot = 0f;
			state = MOVE;
			base.gameObject.GetComponent<WaypointAgent>().move = true;
			// The count drops only if the stop where the attack ended is waypoint 0.
			if (base.gameObject.GetComponent<WaypointAgent>().currentWaypoint == 0)
			{
				RamboState.number_enemy--;
			}
		}
	}

	private void Shot()
	{
		GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
		int num = 0;
		if (RamboState.mode == 1)
		{
			if (RamboState.level == 1)
			{
				num = 1;
			}
			else
			{
				num = 4;
			}
		}
		if (RamboState.mode == 2)
		{
			if (RamboState.level == 1)
			{
				num = 2;
			}
			else
			{
				num = 5;
			}
		}
		if (RamboState.mode == 3)
		{
			if (RamboState.level == 1)
			{
				num = 3;
			}
			else
			{
				num = 6;
			}
		}
		// Only when check_huongdan is 1 can real bullets appear; otherwise every shot is harmless.
		if (RamboState.check_huongdan == 1)
		{
			// 1 to 9 from Random.Range; values up to num give a real bullet, so mode 1 level 1
			// gives 1 in 9.
			if (UnityEngine.Random.Range(1, 10) > num)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(bulletgia, vitriban.transform.position, base.transform.rotation) as GameObject;
				if (player.GetComponent<PlayerMove>().move)
				{
					gameObject.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * (float)dudoan));
				}
				else
				{
					gameObject.GetComponent<BulletScripDichGia>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
				}
			}
			else
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate(bulletthat, vitriban.transform.position, base.transform.rotation) as GameObject;
				if (player.GetComponent<PlayerMove>().move)
				{
					gameObject2.GetComponent<BulletScripDichThat>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * (float)dudoan));
				}
				else
				{
					gameObject2.GetComponent<BulletScripDichThat>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
				}
			}
		}
		else
		{
			GameObject gameObject3 = UnityEngine.Object.Instantiate(bulletgia, vitriban.transform.position, base.transform.rotation) as GameObject;
			if (player.GetComponent<PlayerMove>().move)
			{
				gameObject3.GetComponent<BulletScripDichGia>().SetVantoc(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + player.GetComponent<PlayerMove>().GetVantoc() * (float)dudoan));
			}
			else
			{
				gameObject3.GetComponent<BulletScripDichGia>().SetVantoc(player.transform.position + new Vector3(0f, 0.5f, 0f));
			}
		}
	}

	public void Dead()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public Vector3 Getlech()
	{
		return lech;
	}
}
