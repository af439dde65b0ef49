/*
 * Runs one creature through a three-stage approach on random timers, which ends either in an
 * attack or in a restart. Awake starts two coroutines: TimeDelay, which begins the repeating
 * CheckingSystems light check, and InitialDelay, which starts EnemyFunctions. EnemyFunctions moves
 * the visible model from Foxys[0] to Foxys[1] and then to index 2 or 3, and KillPlayer then checks
 * the door on the side that Counter picked. Whenever a stage flag has been cleared, Awake and
 * Start are called again, and the cycle restarts from the first model.
 */
using UnityEngine;
using System.Collections;

public class FnaFFunctionsFoxy : MonoBehaviour {

	public GameObject[] Foxys;

	public GameObject FoxyKill;

    public GameObject MainLightButton;
    public GameObject DoorButtonRight;
    public GameObject DoorButtonLeft;
	public GameObject GameMechanic;

	public bool isStageOne;	
	public bool isStageTwo;	
	public bool isStageThree;

	public int Counter;

	public float SecondsToCheck;

	/// <summary>
	/// Stays false until the first stage wait has passed; after that, every restart waits 5 seconds
	/// instead of FirstDeplay.
	/// </summary>
	bool TempTimer;

	public int FirstDeplay;
	public int TimeMin;
	public int TimeMax;

	// Use this for initialization
	void Awake () {

		GameMechanic = GameObject.FindWithTag ("GameMechanic");

		// Awake is also called to restart a cycle. Stopping coroutines and the light check first
		// keeps two cycles from running at once.
		StopAllCoroutines ();
		CancelInvoke ("CheckingSystems");

		StartCoroutine (TimeDelay ());

		StartCoroutine (InitialDelay ());

	}

	IEnumerator TimeDelay()
	{

		if (TempTimer == false)
		{

			yield return new WaitForSeconds(FirstDeplay);

			// Awake has cancelled any earlier check, so only this one runs.
			InvokeRepeating ("CheckingSystems", 1f, SecondsToCheck);

		} else if (TempTimer == true)
		{

			yield return new WaitForSeconds (5f);
			InvokeRepeating ("CheckingSystems", 1f, SecondsToCheck);


		}

	}

	void Start () {

		Counter = 0;

		// The int form of Random.Range excludes the upper bound, so Counter is 0 or 1: 0 leads to
		// Foxys[2] and the right door, 1 to Foxys[3] and the left door.
		Counter = Random.Range (0, 2);

		foreach (GameObject x in Foxys) 
		{

			x.SetActive (false);

		}

		// Foxys needs at least four entries, since EnemyFunctions uses indexes 0 to 3.
		Foxys [0].SetActive (true);

		FoxyKill.SetActive (false);
		
		isStageOne = true;		
		isStageTwo = false;        
		isStageThree = false;

		// Each creature gets its own light-check interval of about 2 seconds. Start reruns on
		// restart, and the check scheduled after it uses the new value.
		SecondsToCheck = Random.Range (1.8f, 2.3f);

	}

	/// <summary>
	/// Together with CheckSystems2, each run leaves isStageOne and isStageTwo equal to the opposite
	/// of CanScareAway: if the light can scare, both become false; if not, both become true.
	/// </summary>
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

        // The int Random.Range excludes TimeMax, so TimeMin 5 and TimeMax 10 give a whole-second
        // wait of 5 to 9.
        yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

		TempTimer = true;

        // isStageOne here reflects the last light check; if the light could scare at that check,
        // the branch below restarts the cycle.
        if (isStageOne == true)
        {

         Foxys[0].SetActive (false);
         Foxys[1].SetActive (true);

         isStageTwo = true;
        
        } else if (isStageOne == false)
        {


			// Awake's StopAllCoroutines also ends this coroutine, so the restart replaces it
			// rather than running alongside it.
			Awake ();
			Start ();

        }

        yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

		if (isStageTwo == true)
			{


             isStageThree = true;	

         Foxys[1].SetActive (false);

			if (Counter == 0)
			{

				Foxys[2].SetActive (true);


			} else
			{


				Foxys[3].SetActive (true);

			}

        
        } else if (isStageTwo == false)
        {


			Awake ();
			Start ();

        }

        yield return new WaitForSeconds(Random.Range(TimeMin, TimeMax));

        if (isStageThree == true)
        {

			if (Counter == 0)
			{

				Foxys[2].SetActive (false);

			} else
			{

				Foxys[3].SetActive (false);
			}

        }

        yield return new WaitForSeconds(0.2f);

        StartCoroutine(KillPlayer());

	}

	IEnumerator KillPlayer()
	{

		if (Counter == 0)
		{

		   // The kill happens only when the door on Counter's side has isOpen set; otherwise the
		   // light check is cancelled and the cycle restarts after 0.1 seconds.
		   if(DoorButtonRight.GetComponent<FnaFDoorDrain>().isOpen == true)
		   {

		   	FoxyKill.SetActive (true);

		   	yield return new WaitForSeconds(1f);

    		GameMechanic.GetComponent<Level5FnaF>().DeathTimerRemote();

		   } else if (DoorButtonRight.GetComponent<FnaFDoorDrain>().isOpen == false)
		   {
		   
		   	CancelInvoke ("CheckingSystems");
		   	yield return new WaitForSeconds(0.1f);
		   	Awake ();
			Start ();
			
		   }

		} else if (Counter == 1)
		{

		   if(DoorButtonLeft.GetComponent<FnaFDoorDrain>().isOpen == true)
		   {

		   	FoxyKill.SetActive (true);
		   	FoxyKill.GetComponent<Animation> () ["Attack"].speed = 2f;

		   	yield return new WaitForSeconds(1f);

    		GameMechanic.GetComponent<Level5FnaF>().DeathTimerRemote();
		   	FoxyKill.GetComponent<Animation> ().Stop ();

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
