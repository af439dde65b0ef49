/*
 * Toggles a switch on and off with each call to IsSwitchedOn, showing ItemToUse and hiding
 * BlackSpace while on. When isLevelFnaF is set, each toggle also swaps the glow material and
 * shifts the drain values on the object tagged "PowerUsage". Switching on also opens a one-second
 * CanScareAway window. Start puts the switch in its off state, so the first call takes the on
 * branch.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ActiveOnTrigger : MonoBehaviour { 
	public bool isLevelFnaF;
	public bool isOn;
	public bool CanScareAway;
	public bool isLeftButton;
	public GameObject[] LeftRobots;
	public bool isRightButton;
	public GameObject[] RightRobots;
	public GameObject ItemToUse;
	public GameObject BlackSpace;
	public Material GlowOff;
	public Material GlowOn;
	public AudioClip AudioChoice;
	// Use this for initialization
	private void Start()
	{
		isOn = false;
		ItemToUse.SetActive(false);
		BlackSpace.SetActive(true);
		if (isLevelFnaF)
		{
			gameObject.GetComponent<Renderer>().material = GlowOff;
		}
    }
	

	/// <summary>
	/// The two branches mirror each other, so an on followed by an off leaves TimeDrain and
	/// UsageDrain where they began; for example, UsageDrain goes from 0.3 to 0.4 and back to 0.3.
	/// </summary>
	public void IsSwitchedOn()
	{
		if (!isOn)
		{
			isOn = true;
			ItemToUse.SetActive(true);
			BlackSpace.SetActive(false);
			if (isLevelFnaF)
			{
				gameObject.GetComponent<Renderer>().material = GlowOn;
				GameObject PowerUsageUnit = GameObject.FindWithTag("PowerUsage");
				PowerUsageUnit.GetComponent<PowerUsage>().TimeDrain -= 1;
				PowerUsageUnit.GetComponent<PowerUsage>().UsageDrain += 0.1f;
				// The bar's x scale is set straight to UsageDrain, so its width tracks the total
				// drain.
				PowerUsageUnit.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerUsageUnit.GetComponent<PowerUsage>().UsageDrain, 1f, 1f);
				StartCoroutine(CanScarefnaf());
			}
			if (isLeftButton)
			{
				for(int i = 0; i < LeftRobots.Length; ++i)
				{
					// The clip is played once per active robot, so two active robots play it twice
					// at once.
					if (LeftRobots[i].activeSelf)
					{
						gameObject.GetComponent<AudioSource>().PlayOneShot(AudioChoice);
					}
				}
			}
			else if (isRightButton)
			{
				for (int i = 0; i < RightRobots.Length; ++i)
				{
					if (RightRobots[i].activeSelf)
					{
						gameObject.GetComponent<AudioSource>().PlayOneShot(AudioChoice);
					}
				}
			}
		}
		else if (isOn)
		{
			isOn = false;
			ItemToUse.SetActive(false);
			BlackSpace.SetActive(true);
			gameObject.GetComponent<AudioSource>().volume = 1f;
			if(isLevelFnaF)
			{
				gameObject.GetComponent<Renderer>().material = GlowOff;
				GameObject PowerUsageUnit = GameObject.FindWithTag("PowerUsage");
				PowerUsageUnit.GetComponent<PowerUsage>().TimeDrain += 1;
				PowerUsageUnit.GetComponent<PowerUsage>().UsageDrain -= 0.1f;
				PowerUsageUnit.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerUsageUnit.GetComponent<PowerUsage>().UsageDrain, 1f, 1f);
				StopAllCoroutines();
				// The stopped coroutine never reaches its own reset, so the flag is cleared here
				// to end the scare window early.
				CanScareAway = false;
			}
		}
	}

	IEnumerator CanScarefnaf()
	{
		CanScareAway = true;
        yield return new WaitForSeconds(1f);
		CanScareAway = false;
    }
}
