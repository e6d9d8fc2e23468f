/*
 * Drives an enemy that walks a WaypointBear path and, once stopped at waypoint 0, alternates timed
 * firing windows with pauses before walking on. Update runs a two-state machine from the
 * WaypointBear flags and three timers. It calls Shot on each TIME_SHOT beat, and Shot picks the
 * bulletthat or bulletgia prefab from RamboState mode and level and aims it at the Rambo object.
 * The class also reads and writes RamboState statics shared with other scripts, such as
 * check_hiencanhbao and number_enemy.
 */
using com.dev.util.lib.Pathfinding;
using UnityEngine;

public class EnemyBearScrip : MonoBehaviour
{
	/// <summary>
	/// MOVE keeps the int default of 0, so state starts as MOVE and ATTACK is the only other value
	/// it takes.
	/// </summary>
	private int ATTACK = 1;

	public float TIME_ATTACK = 10f;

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

	private float time_delay_gun;

	private void Start()
	{
		ani = gameObject.GetComponent<Animator>();
		state = MOVE;
		player = GameObject.Find("Rambo");
		timeAttack = TIME_ATTACK;
		timeShot = 0f;
		time_delay_gun = 0f;
	}

	private void Update()
	{
		// This holds on every frame the agent stays stopped at waypoint 0, so the attack state and
		// the shot animation flags are set again each frame.
		if (!gameObject.GetComponent<WaypointBear>().checkMove && gameObject.GetComponent<WaypointBear>().currentWaypoint == 0)
		{
			gameObject.GetComponent<WaypointBear>().move = false;
			state = ATTACK;
			ani.SetBool("shot", true);
			ani.SetBool("chay", false);
		}
		if (state != ATTACK || gameObject.GetComponent<WaypointBear>().currentWaypoint != 0)
		{
			return;
		}
		timeAttack -= Time.deltaTime;
		timeShot -= Time.deltaTime;
		time_delay_gun += Time.deltaTime;
		if (timeAttack > 0f)
		{
			ani.SetBool("shot", true);
			ani.SetBool("chay", false);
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
				// Update has already returned unless currentWaypoint is 0, so Shot runs only when
				// waypointAttack is set to 0.
				if (gameObject.GetComponent<WaypointBear>().currentWaypoint == waypointAttack)
				{
					Shot();
				}
			}
		}
		// With TIME_ATTACK at 10 the cycle is 10 s of shooting, then idle while timeAttack falls
		// from 0 to -3. The next block then restarts the window, which gives a 3 s pause.
		if (timeAttack < 0f && timeAttack > -4f)
		{
			ani.SetBool("shot", false);
			ani.SetBool("chay", false);
		}
		if (timeAttack <= -3f)
		{
			ani.SetBool("shot", true);
			timeAttack = TIME_ATTACK;
			timeShot = TIME_SHOT;
			ani.SetBool("chay", false);
		}
		// Random.Range with int arguments returns 9 to 12 and is drawn again each frame, so the
		// enemy leaves when the attack time passes a fresh draw, and surely by 12 s. Leaving also
		// decrements RamboState.number_enemy.
		if (time_delay_gun > UnityEngine.Random.Range(9, 13))
		{
			time_delay_gun = 0f;
			ani.SetBool("shot", false);
			ani.SetBool("chay", true);
			timeAttack = TIME_ATTACK;
			timeShot = TIME_SHOT;
			state = MOVE;
			gameObject.GetComponent<WaypointBear>().move = true;
			RamboState.number_enemy--;
		}
	}

	private void Shot()
	{
		GameObject.Find("ms").GetComponent<MusicControl>().play_dichban();
		int realChance = 0;
		// A mode outside 1 to 3 leaves realChance at 0, so every shot then uses bulletgia.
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
		// Random.Range(1, 10) gives 1 to 9, so realChance of the 9 values give a real bullet: for
		// example mode 3 above level 1 makes 6 in 9 shots real and 3 harmless.
		if (UnityEngine.Random.Range(1, 10) > realChance)
		{
			GameObject bullet = Instantiate(bulletgia, vitriban.transform.position, transform.rotation) as GameObject;
			// A moving player is led along z by GetVantoc() * dudoan; for example 0.05 * 80 puts
			// the aim point 4 units ahead. A standing player is aimed at 0.5 above their position.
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

	public void Dead()
	{
		Destroy(gameObject);
	}

	public Vector3 Getlech()
	{
		return lech;
	}
}
