/// <summary>
/// The game's shared state, with a new player's values.
/// </summary>
public class RamboState
{
	/// <summary>
	/// Host prints every public field here after a frame that changes it, with arrays shown by
	/// their contents.
	/// </summary>
	public static int[] scores = new int[50];

	public static int RAMBO_SUNG = 0;
	public static int RAMBO_LUUDAN = 1;
	/// <summary>
	/// Starts at RAMBO_SUNG, which is 0; the other weapon state is RAMBO_LUUDAN, which is 1.
	/// </summary>
	public static int state_vukhi = RAMBO_SUNG;

	public static float HP_RAMBO = 100f;
	/// <summary>
	/// Copied from HP_RAMBO once when the class is initialized, so a later change to HP_RAMBO
	/// doesn't reach hp_rambo; the same holds for hp_raochan and HP_RAOCHAN.
	/// </summary>
	public static float hp_rambo = HP_RAMBO;
	public static int HP_RAOCHAN = 10;
	public static int hp_raochan = HP_RAOCHAN;

	public static int number_enemy;
	public static int RAMBO_NUP = 1;
	public static int state;
	public static int qualitys = 4;
	public static int check_huongdan;
	public static int mode = 1;
	public static int level = 1;
	public static bool check_hiencanhbao = true;

	public static int state_continue;
	public static int[] state_level1 = new int[50];
	public static int[] state_level2 = new int[50];
	public static int[] state_level3 = new int[50];

	public static int state_unlock;
	public static bool check_start_inapp;
	public static int check_login;
	public static int state_sung;
	public static int dola;
	public static int score;

	public static int GAME_PLAY = 1;
	public static int GAME_COMPLETE = 2;
	/// <summary>
	/// Starts as GAME_PLAY, which is 1; GAME_COMPLETE is 2.
	/// </summary>
	public static int Game_state = GAME_PLAY;
	public static int number_start;

	public static bool check_chonkhien;
	public static int check_recomend;
	public static bool check_iab;

	/// <summary>
	/// These five totals are what LoadInfo.SaveBullet writes to PlayerPrefs, under keys matching
	/// their names.
	/// </summary>
	public static int total_bullet_sungluc;
	public static int total_bullet_sungshotgun;
	public static int total_bullet_sungngam;
	public static int total_bullet_sung_tenlua;
	public static int total_bullet_sungtia;

	public static int check_ads;
	public static int combo;
	public static int bullet;
	public static bool check_vip;
	public static int number_grenede;
	public static int number_shield;
	public static int number_vip;
	public static bool check_continue_map;
}
