using UnityEngine;

/// <summary>
/// Shows an achievement notice on its panel; Tatthongbao on the panel hides it after 3 seconds.
/// </summary>
public class Achievement_Gameplay : MonoBehaviour
{
	public dfPanel panel;
	public dfLabel noidung;
	public int loai;

	public void thongbao(string dola, string ten, int loai)
	{
		noidung.Text = ten + "\n+" + dola + " $";
		this.loai = loai;
		panel.RelativePosition = new Vector3(250, 0, 0);
	}
}
