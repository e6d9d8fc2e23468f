/*
 * Runs the end-of-level and pause screens. Each frame it refreshes the dollar and score labels,
 * counting the shown score up toward RamboState.score, and on the first frame of GAME_COMPLETE it
 * records the star result for the current mode and level. OnClick handles the buttons of these
 * screens by name: it buys bullets with RamboState.dola, saves HP, bullet counts and achievements,
 * and loads the next scene through AutoFade. Most state lives in RamboState statics and
 * PlayerPrefs shared with other scenes, and the check field limits the star update to one run per
 * instance.
 */
using UnityEngine;

public class GameOver_Control : MonoBehaviour
{
	/// <summary>
	/// Score shown on screen; it climbs toward RamboState.score instead of jumping to it.
	/// </summary>
	private float scoreView;

	private bool check;

	private void Start()
	{
		check = false;
	}

	private void Update()
	{
		// Each label is looked up by name every frame and skipped when no active object has that
		// name.
		if (GameObject.Find("Number_dola_complete") != null)
		{
			GameObject.Find("Number_dola_complete").GetComponent<dfLabel>().Text = formatString(RamboState.dola) + " $";
		}
		// The step is score/2 per second, so the count-up takes about 2 s whatever the score; for
		// example 1000 at 60 fps adds about 8.3 per frame. A negative score skips the climb and is
		// clamped to 0 below.
		if (scoreView < RamboState.score)
		{
			scoreView += Time.deltaTime * RamboState.score / 2f;
		}
		else
		{
			scoreView = RamboState.score;
		}
		if (scoreView < 0f)
		{
			scoreView = 0f;
		}
		if (GameObject.Find("Score") != null)
		{
			GameObject.Find("Score").GetComponent<dfLabel>().Text = formatString((int)scoreView);
		}
		// number_start is the star count earned. A count of 3 always overwrites the stored value,
		// while 2 and fewer only raise it, so a better earlier rating is kept. The array index and
		// the PlayerPrefs key use level - 1, so level must be at least 1; for example mode 2 level
		// 4 writes key statelevel23.
		if (RamboState.Game_state == RamboState.GAME_COMPLETE && !check)
		{
			if (RamboState.mode == 1)
			{
				if (RamboState.number_start == 3)
				{
					RamboState.state_level1[RamboState.level - 1] = 3;
					PlayerPrefs.SetInt("statelevel1" + (RamboState.level - 1), 3);
				}
				if (RamboState.number_start == 2)
				{
					if (RamboState.state_level1[RamboState.level - 1] < 2)
					{
						RamboState.state_level1[RamboState.level - 1] = 2;
						PlayerPrefs.SetInt("statelevel1" + (RamboState.level - 1), 2);
					}
					// GameObject.Find returns only active objects, so these null checks also cover
					// stars that are already hidden.
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
				}
				if (RamboState.number_start < 2)
				{
					if (RamboState.state_level1[RamboState.level - 1] < 1)
					{
						RamboState.state_level1[RamboState.level - 1] = 1;
						PlayerPrefs.SetInt("statelevel1" + (RamboState.level - 1), 1);
					}
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
					if (GameObject.Find("Star2") != null)
					{
						GameObject.Find("Star2").SetActive(false);
					}
				}
			}
			if (RamboState.mode == 2)
			{
				if (RamboState.number_start == 3)
				{
					RamboState.state_level2[RamboState.level - 1] = 3;
					PlayerPrefs.SetInt("statelevel2" + (RamboState.level - 1), 3);
				}
				if (RamboState.number_start == 2)
				{
					if (RamboState.state_level2[RamboState.level - 1] < 2)
					{
						RamboState.state_level2[RamboState.level - 1] = 2;
						PlayerPrefs.SetInt("statelevel2" + (RamboState.level - 1), 2);
					}
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
				}
				if (RamboState.number_start < 2)
				{
					if (RamboState.state_level2[RamboState.level - 1] < 1)
					{
						RamboState.state_level2[RamboState.level - 1] = 1;
						PlayerPrefs.SetInt("statelevel2" + (RamboState.level - 1), 1);
					}
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
					if (GameObject.Find("Star2") != null)
					{
						GameObject.Find("Star2").SetActive(false);
					}
				}
			}
			if (RamboState.mode == 3)
			{
				if (RamboState.number_start == 3)
				{
					RamboState.state_level3[RamboState.level - 1] = 3;
					PlayerPrefs.SetInt("statelevel3" + (RamboState.level - 1), 3);
				}
				if (RamboState.number_start == 2)
				{
					if (RamboState.state_level3[RamboState.level - 1] < 2)
					{
						RamboState.state_level3[RamboState.level - 1] = 2;
						PlayerPrefs.SetInt("statelevel3" + (RamboState.level - 1), 2);
					}
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
				}
				if (RamboState.number_start < 2)
				{
					if (RamboState.state_level3[RamboState.level - 1] < 1)
					{
						RamboState.state_level3[RamboState.level - 1] = 1;
						PlayerPrefs.SetInt("statelevel3" + (RamboState.level - 1), 1);
					}
					if (GameObject.Find("Star3") != null)
					{
						GameObject.Find("Star3").SetActive(false);
					}
					if (GameObject.Find("Star2") != null)
					{
						GameObject.Find("Star2").SetActive(false);
					}
				}
			}
			// Set after one pass so later GAME_COMPLETE frames leave the saved stars and the
			// hidden objects alone.
			check = true;
		}
	}

	/// <summary>
	/// Buttons are matched by name in independent if blocks, not else-if, so a click runs every
	/// block whose name matches. The click sound plays first for all of them.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		GameObject.Find("Cube").GetComponent<Control>().play_click();
		if (control.name == "Bt_nobullet")
		{
			GameObject.Find("BuyBullet").SetActive(false);
		}
		if (control.name == "BT_yesrecomend")
		{
			RamboState.check_chonkhien = true;
			RamboState.check_recomend = 0;
			AutoFade.LoadLevel("Shop", 0.7f, 0.7f, Color.black);
		}
		if (control.name == "BT_norecomend")
		{
			GameObject.Find("Recom").SetActive(false);
		}
		// Price and bullets added depend on the state_sung range: up to 2 costs 500 for 100, 3 to
		// 6 costs 1000 for 100, 23 to 25 costs 1000 for 50, 29 or 32 costs 1000 for 100, and any
		// other value costs 500 for 50.
		if (control.name == "Bt_yesbullet")
		{
			if (RamboState.state_sung <= 2)
			{
				if (RamboState.dola >= 500)
				{
					RamboState.dola -= 500;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 100;
				}
				else
				{
					// Too few dollars plays the IAB_dola tween, sets check_iab and freezes the
					// game with timeScale 0. The BuyBullet panel closes after either outcome.
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0f;
				}
			}
			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				if (RamboState.dola >= 1000)
				{
					RamboState.dola -= 1000;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 100;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0f;
				}
			}
			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
				if (RamboState.dola >= 1000)
				{
					RamboState.dola -= 1000;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 50;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0f;
				}
			}
			else if (RamboState.state_sung == 29 || RamboState.state_sung == 32)
			{
				if (RamboState.dola >= 1000)
				{
					RamboState.dola -= 1000;
					GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 100;
				}
				else
				{
					GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
					RamboState.check_iab = true;
					Time.timeScale = 0f;
				}
			}
			else if (RamboState.dola >= 500)
			{
				RamboState.dola -= 500;
				GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet += 50;
			}
			else
			{
				GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
				RamboState.check_iab = true;
				Time.timeScale = 0f;
			}
			GameObject.Find("BuyBullet").SetActive(false);
		}
		if (control.name == "Bt_Continue")
		{
			AutoFade.LoadLevel("Achievement", 0.7f, 0.7f, Color.black);
			RamboState.check_continue_map = true;
		}
		if (control.name == "btarchievement")
		{
			AutoFade.LoadLevel("Achievement", 0.7f, 0.7f, Color.black);
		}
		if (control.name == "Bt_rank")
		{
			GameObject.Find("Cube").GetComponent<Control>().play_click();
		}
		if (control.name == "Bt_menu")
		{
			AutoFade.LoadLevel("Menu", 0.7f, 0.7f, Color.black);
		}
		if (control.name == "Bt_restart")
		{
			AutoFade.LoadLevel("Shop", 0.7f, 0.7f, Color.black);
			// The HP carried forward is hp_rambo minus the Clothers component's min_hprambo, and
			// it is saved under hp only when positive. For example 80 - 20 stores 60, while 15 -
			// 20 keeps the old value.
			if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0f)
			{
				RamboState.HP_RAMBO = RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
				PlayerPrefs.SetFloat("hp", RamboState.HP_RAMBO);
			}
			LoadInfo.saveAchievement();
			// The Rambo TouchScreen bullet total goes into one RamboState field chosen by
			// state_sung: up to 2, 3 to 6, 23 to 25, exactly 29, or anything else, including 32,
			// into total_bullet_sungtia. LoadInfo.SaveBullet runs after the field is set.
			if (RamboState.state_sung <= 2)
			{
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
				RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung == 29)
			{
				RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else
			{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			LoadInfo.SaveBullet();
		}
		if (control.name == "Bt_Continue_pause")
		{
			// Resuming undoes the pause: timeScale goes back to 1, the state to GAME_PLAY, and
			// camera audio is turned on. An interstitial is requested only when check_ads is 0 and
			// an Admob object exists.
			Time.timeScale = 1f;
			RamboState.Game_state = RamboState.GAME_PLAY;
			GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
			if (RamboState.check_ads == 0 && GameObject.Find("Admob") != null)
			{
				GameObject.Find("Admob").GetComponent<AdmobControl>().RequestInterstitial();
			}
		}
		if (control.name == "Bt_menu_pause")
		{
			// timeScale is global in Unity and carries into the next scene, so it is restored to 1
			// before leaving the paused game.
			Time.timeScale = 1f;
			if (RamboState.state_sung <= 2)
			{
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
				RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung == 29)
			{
				RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else
			{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			LoadInfo.SaveBullet();
			AutoFade.LoadLevel("ChooseMap", 0.7f, 0.7f, Color.black);
			if (RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo > 0f)
			{
				RamboState.HP_RAMBO = RamboState.hp_rambo - GameObject.Find("Rambo").GetComponent<Clothers>().min_hprambo;
				PlayerPrefs.SetFloat("hp", RamboState.HP_RAMBO);
			}
			LoadInfo.saveAchievement();
			if (RamboState.state_sung <= 2)
			{
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
				RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung == 29)
			{
				RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else
			{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			LoadInfo.SaveBullet();
		}
		if (control.name == "Bt_restart_pause")
		{
			Time.timeScale = 1f;
			if (RamboState.state_sung <= 2)
			{
				RamboState.total_bullet_sungluc = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 3 && RamboState.state_sung <= 6)
			{
				RamboState.total_bullet_sungshotgun = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung >= 23 && RamboState.state_sung <= 25)
			{
				RamboState.total_bullet_sungngam = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else if (RamboState.state_sung == 29)
			{
				RamboState.total_bullet_sung_tenlua = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			else
			{
				RamboState.total_bullet_sungtia = GameObject.Find("Rambo").GetComponent<TouchScreen>().total_bullet;
			}
			LoadInfo.SaveBullet();
			// Reloads the current scene by its name after the bullet totals are saved.
			AutoFade.LoadLevel(Application.loadedLevelName, 0.7f, 0.7f, Color.black);
		}
	}

	/// <summary>
	/// Groups digits in threes with commas by walking the decimal string from the right, adding a
	/// comma after each third digit, then reversing it. For example 1234567 builds 765,432,1 and
	/// returns 1,234,567.
	/// </summary>
	public string formatString(int numb)
	{
		string digits = string.Empty;
		string result = string.Empty;
		digits = digits + numb;
		string reversed = string.Empty;
		int count = 0;
		for (int i = digits.Length - 1; i >= 0; i--)
		{
			count++;
			// The count != Length check stops a leading comma on lengths like 3 or 6; a minus sign
			// counts as a digit, so -123 gives "-,123".
			if (count % 3 == 0 && count != digits.Length)
			{
				reversed = reversed + digits[i] + ",";
			}
			else
			{
				reversed += digits[i];
			}
		}
		for (int i = reversed.Length - 1; i >= 0; i--)
		{
			result += reversed[i];
		}
		return result;
	}
}
