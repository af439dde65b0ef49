/*
 * Runs the home base hub: Start locks the cursor, finds the player's parts by tag, freezes the
 * player, fades the screen in and resets the PDA and mission props. BeginMission1, ShowPDAInHand
 * and LoadNewLevel are public entry points, and each starts a timed coroutine chosen by the
 * LoadLevel value in PlayerPrefs. A briefing ends by showing the PDA pickup or by enabling the
 * warp trigger, and ShowingPDAInHand also enables that trigger. LoadingLevel fades out, spawns
 * warp effects and loads the scene for LoadLevel 0 or 7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class HomeBaseGameScript : MonoBehaviour
{

    public bool isHomeBase1;

    public bool gotPDA;

    public GameObject[] SafeContents;

    public GameObject FellowPlayer;

    public GameObject Player;
    public GameObject PlayerPDA;
    public GameObject PlayerARMS;
    public GameObject PlayerARMSMesh;
    public GameObject MainCamera;

    public GameObject AmbientMusic;

    public GameObject MainPDACanvas;
    public GameObject PDAHandUnit;

    public GameObject PDACanvas;
    public Text PDAPowerIndicator;
    public int PDAPowerLevel;
    public Material[] PDAHandMaterials;

    public Material[] TVBriefingMaterials;

    public GameObject TVScreen;

    public Material[] WhiteFaceSets;

    public GameObject FaderScreen;

    public GameObject LoadingScreen;

    public GameObject[] WarpSpawnPoint;

    public GameObject WarpingPrefab;

    public GameObject WarpToLevelTrigger;

    public GameObject TransportWallBlock;

    public int WarpCounter;

    public AudioClip Audio1;
    public AudioClip Audio2;
    public AudioClip BriefingFnaF;
    public AudioClip Blip;

    // Use this for initialization
    void Start()
    {
            
        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        UnityEngine.Cursor.visible = false;

        // LoadLevel 6 becomes 7, which is the value LoadingLevel checks for to load Level5FnaF.
        if (PlayerPrefs.GetInt("LoadLevel") == 6 || PlayerPrefs.GetInt("LoadLevel") == 7)
        {

            PlayerPrefs.SetInt("LoadLevel", 7);

        }

        Player = GameObject.FindWithTag("Player");
        PlayerPDA = GameObject.FindWithTag("PlayerPDA");
        PDACanvas = GameObject.FindWithTag("PlayerPDACanvas");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PlayerARMS = GameObject.FindWithTag("PlayerARMS");
        PlayerARMSMesh = GameObject.FindWithTag("PlayerARMSMesh");
        MainPDACanvas = GameObject.FindWithTag("PDACanvas");

        // Movement stays off until BeginScene turns it back on one second later; without
        // isHomeBase1, nothing in this class turns it on.
        Player.GetComponent<CharacterController>().enabled = false;

        PlayerARMSMesh.GetComponent<Renderer>().enabled = false;

        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();

        // WaitForSeconds runs on scaled time, so every coroutine here would stall if a previous
        // scene had left timeScale at 0.
        Time.timeScale = 1f;
        AudioListener.pause = false;

        // Keeps the music playing if another script sets AudioListener.pause.
        AmbientMusic.GetComponent<AudioSource>().ignoreListenerPause = true;

        PDAPowerLevel = 100;
        PlayerPDA.GetComponent<Renderer>().material = PDAHandMaterials[0];
        PDACanvas.SetActive(false);
        // Starts at 100%; ShowingPDAInHand takes one point, so the PDA then reads 99%.
        PDAPowerIndicator.text = PDAPowerLevel + "%";

        gotPDA = false;

        MainCamera.SetActive(true);

        LoadingScreen.SetActive(false);

        PDAHandUnit.SetActive(false);

        WarpToLevelTrigger.SetActive(false);

        TransportWallBlock.SetActive(false);

        WarpCounter = 0;

        foreach (GameObject x in SafeContents)
        {

            x.SetActive(false);
        }

        if (isHomeBase1 == true)
        {

            StartCoroutine(BeginScene());
            // With a 0.2-second repeat, TeleportSpawns places its six warp effects over about one
            // second.
            InvokeRepeating("TeleportSpawns", 0f, 0.2f);

        }

    }

    IEnumerator BeginScene()
    {

        yield return new WaitForSeconds(1f);

        Player.GetComponent<CharacterController>().enabled = true;

    }

    void TeleportSpawns()
    {

        // WarpCounter caps the spawns at six per run, and callers reset it to 0 before invoking
        // again.
        if (WarpCounter < 6)
        {

            // The int overload of Random.Range excludes Length, so any spawn point can be picked,
            // and the same one can repeat.
            GameObject randomSpawn = WarpSpawnPoint[Random.Range(0, WarpSpawnPoint.Length)];
            Instantiate(WarpingPrefab, randomSpawn.transform.position, randomSpawn.transform.rotation);

            WarpCounter++;

            if (WarpCounter >= 6)
            {

                CancelInvoke("TeleportSpawns");
            }

        }

    }

    public void BeginMission1()
    {

        // Only 0, 6 and 7 start a briefing; any other LoadLevel does nothing here.
        if (PlayerPrefs.GetInt("LoadLevel") == 0)
        {

            StartCoroutine(Mission1SCP());

            SafeContents[0].SetActive(true);
            SafeContents[1].SetActive(true);

        } else if (PlayerPrefs.GetInt("LoadLevel") == 6 || PlayerPrefs.GetInt("LoadLevel") == 7)
        {

            PlayerPrefs.SetInt("LoadLevel", 7);

            StartCoroutine(Mission5FnaF());

            SafeContents[3].SetActive(true);
            SafeContents[4].SetActive(true);

        }

    }

    public void ShowPDAInHand()
    {

        StartCoroutine(ShowingPDAInHand());

    }

    public void LoadNewLevel()
    {

        StartCoroutine(LoadingLevel());

    }

    IEnumerator Mission1SCP()
    {

        yield return new WaitForSeconds(0.1f);

        FellowPlayer.GetComponent<Animation>().Play("ComputerUse");

        FellowPlayer.GetComponent<Animation>()["ComputerUse"].speed = 2;

        GetComponent<AudioSource>().PlayOneShot(Audio1);

        // The TV sequence is timed against the end of Audio1: the waits after this one total 39.4
        // seconds, so with a 60-second clip the first picture appears 19 seconds in and the PDA
        // pickup appears 1.6 seconds before the clip ends.
        yield return new WaitForSeconds(Audio1.length - 41f);

        // TVBriefingMaterials needs at least six entries and WhiteFaceSets at least two.
        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[0];

        yield return new WaitForSeconds(5f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[1];

        yield return new WaitForSeconds(5f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[2];

        yield return new WaitForSeconds(0.2f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[3];

        yield return new WaitForSeconds(0.2f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[4];

        yield return new WaitForSeconds(5f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[5];

        yield return new WaitForSeconds(3f);

        // Switching between the two WhiteFaceSets materials for about one second makes a flicker
        // before the last briefing image returns.
        TVScreen.GetComponent<Renderer>().material = WhiteFaceSets[0];

        yield return new WaitForSeconds(0.5f);

        TVScreen.GetComponent<Renderer>().material = WhiteFaceSets[1];

        yield return new WaitForSeconds(0.1f);

        TVScreen.GetComponent<Renderer>().material = WhiteFaceSets[0];

        yield return new WaitForSeconds(0.1f);

        TVScreen.GetComponent<Renderer>().material = WhiteFaceSets[1];

        yield return new WaitForSeconds(0.1f);

        TVScreen.GetComponent<Renderer>().material = WhiteFaceSets[0];

        yield return new WaitForSeconds(0.2f);

        TVScreen.GetComponent<Renderer>().material = TVBriefingMaterials[5];

        yield return new WaitForSeconds(20f);

        PDAHandUnit.SetActive(true);

    }

    IEnumerator Mission5FnaF()
    {

        yield return new WaitForSeconds(0.1f);

        FellowPlayer.GetComponent<Animation>().Play("ComputerUse");

        FellowPlayer.GetComponent<Animation>()["ComputerUse"].speed = 2;

        GetComponent<AudioSource>().PlayOneShot(BriefingFnaF);

        // The warp trigger appears only after the whole FnaF briefing clip has played.
        yield return new WaitForSeconds(BriefingFnaF.length);

        WarpToLevelTrigger.SetActive(true);

    }

    IEnumerator ShowingPDAInHand()
    {

        PlayerARMSMesh.GetComponent<Renderer>().enabled = true;

        // The speed is set on the clip's animation state, so Play runs the hand check at 1.5 times
        // normal speed.
        PlayerARMS.GetComponent<Animation>()["PDAHandCheck"].speed = 1.5f;
        PlayerARMS.GetComponent<Animation>().Play("PDAHandCheck");

        yield return new WaitForSeconds(1.5f);

        PDACanvas.SetActive(true);
        PlayerPDA.GetComponent<Renderer>().material = PDAHandMaterials[1];

        PlayerPDA.GetComponent<AudioSource>().PlayOneShot(Blip);

        yield return new WaitForSeconds(1f);

        PDAPowerLevel--;
        PDAPowerIndicator.text = PDAPowerLevel + "%";

        yield return new WaitForSeconds(1f);

        WarpToLevelTrigger.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        PlayerARMSMesh.GetComponent<Renderer>().enabled = false;

        // Set about five seconds after the call, once the arms are hidden again.
        gotPDA = true;

    }

    IEnumerator LoadingLevel()
    {

        // Only LoadLevel 0 and 7 load a scene; Start has already turned 6 into 7.
        if (PlayerPrefs.GetInt("LoadLevel") == 0)
        {

            WarpCounter = 0;

            TransportWallBlock.SetActive(true);

            GetComponent<AudioSource>().PlayOneShot(Audio2);

            // The fade starts 2 seconds before Audio2 ends and the load comes 3 seconds later, so
            // the scene changes about 1 second after the clip finishes.
            yield return new WaitForSeconds(Audio2.length - 2f);

            InvokeRepeating("TeleportSpawns", 0f, 0.2f);

            // Both flags are set before StartingDelay because FaderScreen's Update reads them only
            // once its delay has set isUsed.
            FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
            FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
            FaderScreen.GetComponent<FaderScreen>().StartingDelay();

            yield return new WaitForSeconds(1f);

            // Cancelling here ends the warp spawns at about the time the sixth one is due.
            CancelInvoke("TeleportSpawns");

            yield return new WaitForSeconds(2f);

            LoadingScreen.SetActive(true);
            SceneManager.LoadScene("Level2SCP173B");

        } else if (PlayerPrefs.GetInt("LoadLevel") == 7)
        {

            WarpCounter = 0;

            TransportWallBlock.SetActive(true);

            // With no briefing clip on this path, the scene loads about 3 seconds after
            // LoadNewLevel is called.
            InvokeRepeating("TeleportSpawns", 0f, 0.2f);

            FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
            FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
            FaderScreen.GetComponent<FaderScreen>().StartingDelay();

            yield return new WaitForSeconds(1f);

            CancelInvoke("TeleportSpawns");

            yield return new WaitForSeconds(2f);

            LoadingScreen.SetActive(true);
            SceneManager.LoadScene("Level5FnaF");

        }

    }
   
}
