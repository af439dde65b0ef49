/*
 * Schedules one creature's approach as a coroutine chain: after a first delay it shows Puppets[1],
 * then Puppets[2] or Puppets[3], hides that model and checks a door. A repeating light check
 * started alongside sets the stage flags from CanScareAway. A cleared flag at the first or second
 * stage check sends the object back through Awake and Start. The attack path shows PuppetKill and,
 * one second later, calls DeathTimerRemote on the object tagged GameMechanic.
 */
using UnityEngine;
using System.Collections;

public class FnaFFunctionsPuppet : MonoBehaviour {

	public GameObject[] Puppets;

	public GameObject PuppetKill;

	public GameObject MainLightButton;
	public GameObject DoorButtonRight;
	public GameObject DoorButtonLeft;

	public GameObject GameMechanic;

	public bool isStageOne;	
	public bool isStageTwo;	
	public bool isStageThree;

	public int Counter;

	public float SecondsToCheck;

	bool TempTimer;

	public int FirstDeplay;
	public int TimeMin;
	public int TimeMax;

	// Use this for initialization
	void Awake () {

		// Overwrites any Inspector value on each Awake, including restarts.
		GameMechanic = GameObject.FindWithTag ("GameMechanic");

		// Awake also restarts the cycle, so running coroutines and the light check are stopped
		// first.
		StopAllCoroutines ();
		CancelInvoke ("CheckingSystems");

		StartCoroutine (TimeDelay ());

		StartCoroutine (InitialDelay ());

	}

	IEnumerator TimeDelay()
	{

		if (TempTimer == false)
		{

			// FirstDeplay is an int, so the first delay is a whole number of seconds.
			yield return new WaitForSeconds(FirstDeplay);

			InvokeRepeating ("CheckingSystems", 1f, SecondsToCheck);

		} else if (TempTimer == true)
		{

			yield return new WaitForSeconds (5f);
			InvokeRepeating ("CheckingSystems", 1f, SecondsToCheck);


		}

	}

	void Start () {

		Counter = 0;

		Counter = Random.Range (0, 2);

		foreach (GameObject x in Puppets) 
		{

			x.SetActive (false);

		}

		// Every model is hidden first, so only Puppets[0] is visible after a restart, whichever
		// stage was showing.
		Puppets [0].SetActive (true);

		PuppetKill.SetActive (false);
		
		isStageOne = true;		
		isStageTwo = false;        
		isStageThree = false;

		SecondsToCheck = Random.Range (1.8f, 2.3f);
		
	}

	void CheckingSystems()
	{

		if (MainLightButton.GetComponent<ActiveOnTrigger>().CanScareAway == true && isStageOne == true)
		{

			isStageOne = false;

		} else if (MainLightButton.GetComponent<ActiveOnTrigger>().CanScareAway == false && isStageOne == false)
		{

			isStageOne = true;

		}

		CheckSystems2 ();

	}

	void CheckSystems2()
	{

		if (MainLightButton.GetComponent<ActiveOnTrigger>().CanScareAway == true && isStageTwo == true)
		{

			isStageTwo = false;

		} else if(MainLightButton.GetComponent<ActiveOnTrigger>().CanScareAway == false && isStageTwo == false)
		{

			isStageTwo = true;
		}

	}


	IEnumerator InitialDelay()
	{

		if (TempTimer == false)
		{

			yield return new WaitForSeconds(FirstDeplay);

			StartCoroutine(EnemyFunctions());

		} else if (TempTimer == true)
		{

			yield return new WaitForSeconds (5f);
			StartCoroutine (EnemyFunctions ());

		}

	}

	IEnumerator EnemyFunctions()
	{

		isStageOne = true;
		isStageTwo = false;        
		isStageThree = false;
	
		// TimeMin and TimeMax are ints, so Random.Range picks a whole number of seconds from
		// TimeMin up to but not including TimeMax; equal values give exactly that many seconds.
		yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

		// Set after the first wait, so every restart from here on uses the 5-second delays in
		// TimeDelay and InitialDelay.
		TempTimer = true;

		if (isStageOne == true)
		{

			Puppets[0].SetActive (false);
			Puppets[1].SetActive (true);

			isStageTwo = true;

		} else if (isStageOne == false)
		{


			Awake ();
			Start ();

		}

		yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

		if (isStageTwo == true)
		{


			isStageThree = true;	

			Puppets[1].SetActive (false);

			if (Counter == 0)
			{

				Puppets[2].SetActive (true);


			} else
			{


				Puppets[3].SetActive (true);

			}


		} else if (isStageTwo == false)
		{


			Awake ();
			Start ();

		}

		yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

		// Counter was fixed in Start for this cycle, so the model hidden here is the one shown at
		// stage two.
		if (isStageThree == true)
		{

			if (Counter == 0)
			{

				Puppets[2].SetActive (false);

			} else
			{

				Puppets[3].SetActive (false);
			}

		}

		yield return new WaitForSeconds(0.2f);

		StartCoroutine(KillPlayer());

	}

	IEnumerator KillPlayer()
	{

		if (Counter == 0)
		{

			if(DoorButtonRight.GetComponent<FnaFDoorDrain>().isOpen == true)
			{

				PuppetKill.SetActive (true);

				yield return new WaitForSeconds(1f);

				GameMechanic.GetComponent<Level5FnaF>().DeathTimerRemote();

			} else if (DoorButtonRight.GetComponent<FnaFDoorDrain>().isOpen == false)
			{

				// Cancelled before the 0.1-second wait so that no light check runs during it;
				// Awake then cancels again and starts a fresh one.
				CancelInvoke ("CheckingSystems");
				yield return new WaitForSeconds(0.1f);
				Awake ();
				Start ();

			}

		} else if (Counter == 1)
		{

			if(DoorButtonLeft.GetComponent<FnaFDoorDrain>().isOpen == true)
			{

				PuppetKill.SetActive (true);
				PuppetKill.GetComponent<Animation> () ["Attack"].speed = 2f;

				yield return new WaitForSeconds(1f);

				GameMechanic.GetComponent<Level5FnaF>().DeathTimerRemote();
				PuppetKill.GetComponent<Animation> ().Stop ();

			} else if (DoorButtonLeft.GetComponent<FnaFDoorDrain>().isOpen == false)
			{

				CancelInvoke ("CheckingSystems");
				yield return new WaitForSeconds(0.1f);
				Awake ();
				Start ();

			}

		}

	}

}
