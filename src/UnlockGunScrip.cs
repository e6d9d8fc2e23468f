/*
 * Handles clicks on the Unlockgun panel's buttons. BtNoUnlockGun and BtYesUnlockGun both move the
 * panel off-screen to x = -2000 and re-enable the Camera 3D camera. Only BtYesUnlockGun then
 * starts an OpenIAB purchase chosen by RamboState.state_unlock.
 */
using UnityEngine;

public class UnlockGunScrip : MonoBehaviour {

	private void Start ()
	{
	}

	private void Update ()
	{
		
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		switch (control.name)
		{
		case "BtNoUnlockGun":
			GameObject.Find("Unlockgun").GetComponent<dfPanel>().RelativePosition=new Vector3(-2000,0,0);
			GameObject.Find ("Camera 3D").GetComponent<Camera>().enabled=true;
			break;
		}
		
		if (control.name == "BtYesUnlockGun") {
			GameObject.Find("Unlockgun").GetComponent<dfPanel>().RelativePosition=new Vector3(-2000,0,0);
			GameObject.Find ("Camera 3D").GetComponent<Camera>().enabled=true;
				// Values 1 to 4 buy unlockgun1 to unlockgun4, and 5 to 7 buy unlockclothers1 to
				// unlockclothers3, each with an empty second argument. Any other value only closes
				// the panel.
				switch(RamboState.state_unlock)
				{
				case (1):
					OnePF.OpenIAB.purchaseProduct("unlockgun1",string.Empty);
						// After each purchase request, RamboState.check_start_inapp is set and
						// OpenIABTest.time is zeroed, in that order.
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (2):
					OnePF.OpenIAB.purchaseProduct("unlockgun2",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (3):
					OnePF.OpenIAB.purchaseProduct("unlockgun3",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (4):
					OnePF.OpenIAB.purchaseProduct("unlockgun4",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (5):
					OnePF.OpenIAB.purchaseProduct("unlockclothers1",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (6):
					OnePF.OpenIAB.purchaseProduct("unlockclothers2",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				case (7):
					OnePF.OpenIAB.purchaseProduct("unlockclothers3",string.Empty);
						RamboState.check_start_inapp = true;
						OpenIABTest.time=0;
						break;
				default:
					break;
				}
			}
	}
}
