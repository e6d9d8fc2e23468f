/*
 * Each frame shows luudansang or sungsang to match RamboState.state_vukhi and sizes the hienthimau
 * sprite from Rambo's HP.
 */
using UnityEngine;

public class GuiControl : MonoBehaviour
{
	public GameObject luudansang;

	public GameObject sungsang;

	private GameObject hienthimau;

	private void Start()
	{
		hienthimau = GameObject.Find("hienthimau");
	}

	private void Update()
	{
		if (RamboState.state_vukhi == RamboState.RAMBO_LUUDAN)
		{
			luudansang.SetActive(true);
			sungsang.SetActive(false);
		}
		if (RamboState.state_vukhi == RamboState.RAMBO_SUNG)
		{
			luudansang.SetActive(false);
			sungsang.SetActive(true);
		}
		// Width is hp_rambo over max_hprambo scaled to 111, so 50 of 200 gives 27. Any width above
		// 111 is capped at 111.
		hienthimau.GetComponent<dfSprite>().Width = (int)(RamboState.hp_rambo / GameObject.Find("Rambo").GetComponent<Clothers>().max_hprambo * 111f);
		if (hienthimau.GetComponent<dfSprite>().Width >= 111)
		{
			hienthimau.GetComponent<dfSprite>().Width = 111;
		}
	}
}
