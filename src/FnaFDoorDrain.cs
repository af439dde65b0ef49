/*
 * Toggles isOpen on each mouse click and moves the drain values of the PowerUsage object, found by
 * its tag, along with it.
 */
using UnityEngine;

public class FnaFDoorDrain : MonoBehaviour {

	public bool isOpen;

	public GameObject PowerUsageUnit;

	public void Start()
	{

		PowerUsageUnit = GameObject.FindWithTag ("PowerUsage");

		isOpen = false;

	}

	void OnMouseDown()
	{

		if (isOpen == true)
		{

			isOpen = false;

			PowerUsageUnit.GetComponent<PowerUsage> ().TimeDrain -= 1;
			PowerUsageUnit.GetComponent<PowerUsage> ().UsageDrain += 0.1f;

			// The usage bar's x scale is set to UsageDrain, so a drain of 0.4 draws the bar at 0.4
			// of full width; the two branches undo each other's changes.
			PowerUsageUnit.GetComponent<PowerUsage> ().UsageLevel.transform.localScale = new Vector3 (PowerUsageUnit.GetComponent<PowerUsage> ().UsageDrain, 1, 1);

		} else if (isOpen == false)
		{

			isOpen = true;

			PowerUsageUnit.GetComponent<PowerUsage> ().TimeDrain += 1;
			PowerUsageUnit.GetComponent<PowerUsage> ().UsageDrain -= 0.1f;

			PowerUsageUnit.GetComponent<PowerUsage> ().UsageLevel.transform.localScale = new Vector3 (PowerUsageUnit.GetComponent<PowerUsage> ().UsageDrain, 1, 1);

		}

	}

}
