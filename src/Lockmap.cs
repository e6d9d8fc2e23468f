/*
 * Hides this object once the shared state marks its slot. Each frame it picks one of three arrays
 * by the mode value and a block of ten entries by state_continue, then deactivates the object if
 * that entry is positive. The object's own name supplies the slot number, so it must be named with
 * an integer. An inactive object gets no Update calls, so the check stops once the object is
 * hidden.
 */
using UnityEngine;

public class Lockmap : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
        // Mode 1 reads state_level1, and each state_continue value from 0 to 4 selects its own run
        // of ten entries.
        if (RamboState.mode == 1)
        {
            // The index is the name minus one plus ten times state_continue. For an object named
            // "3" with state_continue 2, that is 3 - 1 + 20 = 22. int.Parse throws if the name is
            // not a number.
            if (RamboState.state_continue == 0 && RamboState.state_level1[int.Parse(this.gameObject.name) - 1] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 1 && RamboState.state_level1[int.Parse(this.gameObject.name) - 1 + 10] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 2 && RamboState.state_level1[int.Parse(this.gameObject.name) - 1 + 20] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 3 && RamboState.state_level1[int.Parse(this.gameObject.name) - 1 + 30] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 4 && RamboState.state_level1[int.Parse(this.gameObject.name) - 1 + 40] > 0)
            {
                this.gameObject.SetActive(false);
            }
        }
        // Mode 2 repeats the same five blocks against state_level2.
        if (RamboState.mode == 2)
        {
            if (RamboState.state_continue == 0 && RamboState.state_level2[int.Parse(this.gameObject.name) - 1] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 1 && RamboState.state_level2[int.Parse(this.gameObject.name) - 1 + 10] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 2 && RamboState.state_level2[int.Parse(this.gameObject.name) - 1 + 20] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 3 && RamboState.state_level2[int.Parse(this.gameObject.name) - 1 + 30] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 4 && RamboState.state_level2[int.Parse(this.gameObject.name) - 1 + 40] > 0)
            {
                this.gameObject.SetActive(false);
            }
        }
        // Mode 3 uses state_level3. Any mode or state_continue value outside the ones tested here
        // leaves the object active.
        if (RamboState.mode == 3)
        {
            if (RamboState.state_continue == 0 && RamboState.state_level3[int.Parse(this.gameObject.name) - 1] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 1 && RamboState.state_level3[int.Parse(this.gameObject.name) - 1 + 10] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 2 && RamboState.state_level3[int.Parse(this.gameObject.name) - 1 + 20] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 3 && RamboState.state_level3[int.Parse(this.gameObject.name) - 1 + 30] > 0)
            {
                this.gameObject.SetActive(false);
            }
            if (RamboState.state_continue == 4 && RamboState.state_level3[int.Parse(this.gameObject.name) - 1 + 40] > 0)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
