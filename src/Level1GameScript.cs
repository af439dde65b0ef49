/*
 * Runs level 1 as a chain of timed coroutines. Start resets the saved progress keys, finds the
 * player and camera objects by tag, freezes player movement, turns off the transporter button and
 * fuse colliders and starts BeginScene. Public methods called from outside start the later stages:
 * BeginSuitTalk opens BigDoor, TransportSlender and then each CounterTransports call run the three
 * transporter stages, PlayFinalPart readies NewTransportButton, and ExitGamewithSPCScene plays the
 * ending and loads Intro. When a stage's dialogue ends, it makes the next object's collider
 * interactive, which sets the order players can trigger stages in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level1GameScript : MonoBehaviour
{
    //WorldDescriptions:
    //GameObjects in the scene
    public bool isLevel1;
    /// <summary>
    /// BeginScene moves FellowplayerDoor to this position between the first and second intro talks.
    /// </summary>
    public Transform Locator1;
    public GameObject Widescreen;
    public GameObject Player;
    public GameObject PlayerARMS;
    public GameObject PlayerARMSMesh;
    public GameObject FellowPlayer1;
    public GameObject FellowPlayer2;
    public GameObject PlayerCanvas;
    public GameObject FaderScreen;
    public GameObject LoadingScreen;
    public bool HasOldFuse;
    public bool isCompletedLevel;
    /// <summary>
    /// Counts transporter stages already started. CounterTransports reads it to pick the next one,
    /// it runs from 0 to 3, and calls made at 3 do nothing.
    /// </summary>
    int CounterTransportedUnit;
    /// <summary>
    /// Each element needs a RandomMaterial component. Start cancels its invokes and FinalPart
    /// restarts it.
    /// </summary>
    public GameObject[] TeleporterLights;
    /// <summary>
    /// Candidate spots for WarpingPrefab in ExitGameTime. The array must not be empty:
    /// Random.Range(0, 0) returns 0, and indexing an empty array throws.
    /// </summary>
    public GameObject[] WarpSpawnPoint;
    public GameObject WarpingPrefab;
    public GameObject FellowplayerSuit;
    public GameObject Spotlight;
    public GameObject FellowplayerDoor;
    public GameObject BigDoor;
    public GameObject OldTransporterButton;
    public GameObject TransporterLight;
    public GameObject WarningLight;
    public GameObject TransportEffectPrefab;
    public GameObject EffectSpawnSlender;
    public GameObject EffectSpawnSCP;
    public GameObject EffectSpawnUnity;
    public GameObject FuseOldTrans;
    public GameObject FuseNewTrans;
    public GameObject FuseBoxNewTrans;
    public GameObject NewTransportButton;
    public GameObject Slenderman;
    public GameObject Unity;
    public GameObject SCP173;
    public GameObject SCP173B;
    public GameObject MainCamera;
    public GameObject CameraOnTeleporter;
    public GameObject CameraPanning;
    public GameObject CameraOnSCPClose;
    public GameObject PDATransporter;
    public GameObject PDAWave;
    public GameObject PDAScanner;
    public Material PDATransporterON;
    public Material PDAOff;
    /// <summary>
    /// Needs at least three materials. Index 0 is the resting image, and 1 and 2 alternate in the
    /// flicker in UnityTransportComplete.
    /// </summary>
    public Material[] TVShowWhiteFace;
    public GameObject TVScreenEEgg;

    //Class Sounds
    public AudioClip LightSwitchOn;
    public AudioClip IntroExoticButters;
    public AudioClip Intro2PutOnSuit;
    public AudioClip Intro3OpeningDoor;
    public AudioClip Intro4ReturnSlender;
    public AudioClip Intro5ReturnUnity;
    public AudioClip Intro6ReturnSCP173;
    public AudioClip Intro7FindFuse;
    public AudioClip Intro8Teleporter;
    public AudioClip TransporterOldSound;
    public AudioClip CreatingSCP173BPart1;
    public AudioClip CreatingSCP173BPart2;
    public AudioClip PutOnSuit;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        // Each load of this level sets the credit count and every listed progress key to 0, so
        // nothing from an earlier run carries into it.
        PlayerPrefs.SetInt("TotalCredits", 0);
        PlayerPrefs.SetInt("LoadLevel", 0);
        PlayerPrefs.SetInt("PDAButtons", 0);
        PlayerPrefs.SetInt("GotMayo", 0);
        PlayerPrefs.SetInt("GotBanana", 0);
        PlayerPrefs.SetInt("GotToiletRoll", 0);
        PlayerPrefs.SetInt("DialCode", 0);
        PlayerPrefs.SetInt("PostItClue2", 0);
        PlayerPrefs.SetInt("PostItClue1", 0);
        PlayerPrefs.SetInt("PlasmaGunLog", 0);
        PlayerPrefs.SetInt("PictureSpooky", 0);
        PlayerPrefs.SetInt("ExoticButters", 0);
        PlayerPrefs.SetInt("RockBlue", 0);
        PlayerPrefs.SetInt("CanSarsi", 0);
        PlayerPrefs.SetInt("EnchantmentSparky", 0);
        PlayerPrefs.SetInt("FolderSlenderman", 0);
        PlayerPrefs.SetInt("FolderSCP173", 0);
        PlayerPrefs.SetInt("FolderSpooky", 0);
        PlayerPrefs.SetInt("FolderSpecimen2", 0);
        PlayerPrefs.SetInt("FolderSpecimen4", 0);
        PlayerPrefs.SetInt("FolderSpecimen8", 0);
        PlayerPrefs.SetInt("FolderFnaF", 0);
        PlayerPrefs.SetInt("FolderSparkyDrone", 0);
        // These tag lookups overwrite any Inspector values. If a tag is missing, FindWithTag
        // returns null and the GetComponent calls below throw.
        Player = GameObject.FindWithTag("Player");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PlayerARMS = GameObject.FindWithTag("PlayerARMS");
        PlayerARMSMesh = GameObject.FindWithTag("PlayerARMSMesh");
        // Time.timeScale and AudioListener.pause are static and survive scene loads, so a scene
        // left while paused would otherwise stay paused here.
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        // Player movement stays off until both intro talks in BeginScene have finished.
        Player.GetComponent<CharacterController>().enabled = false;
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[0];
        PDATransporter.GetComponent<Renderer>().material = PDAOff;
        PDAWave.SetActive(false);
        PDAScanner.SetActive(false);
        FellowPlayer1.SetActive(false);
        FellowPlayer2.SetActive(false);
        HasOldFuse = false;
        isCompletedLevel = false;
        isLevel1 = true;
        CounterTransportedUnit = 0;
        MainCamera.SetActive(true);
        CameraPanning.GetComponent<LookAtTargets>().enabled = false;
        CameraPanning.SetActive(false);
        CameraOnSCPClose.SetActive(false);
        CameraOnTeleporter.SetActive(false);
        PlayerCanvas.SetActive(true);
        LoadingScreen.SetActive(false);
        Widescreen.SetActive(false);
        FellowplayerSuit.SetActive(false);
        Spotlight.SetActive(false);
        FellowplayerDoor.SetActive(false);
        FuseNewTrans.SetActive(false);
        Slenderman.SetActive(true);
        Unity.SetActive(true);
        SCP173.SetActive(true);
        SCP173B.SetActive(false);
        // The door's script stays disabled and its collider on until HasSuitOn unlocks and opens
        // it.
        BigDoor.GetComponent<DoorSlideFunction>().enabled = false;
        BigDoor.GetComponent<Collider>().enabled = true;
        PlayerARMSMesh.GetComponent<Renderer>().enabled = false;
        // Each of these three colliders gates a stage and is switched on only when its stage's
        // dialogue ends.
        OldTransporterButton.GetComponent<Collider>().enabled = false;
        FuseOldTrans.GetComponent<Collider>().enabled = false;
        NewTransportButton.GetComponent<Collider>().enabled = false;
        // Stops any scheduled invokes on these light components so they stay idle until FinalPart
        // restarts them, or for WarningLight until ExitGameTime reactivates it.
        foreach (GameObject Lights in TeleporterLights)
        {
            Lights.GetComponent<RandomMaterial>().CancelInvoke();
        }
        WarningLight.GetComponent<PatternLightFlicker>().CancelInvoke();
        StartCoroutine(BeginScene());
    }

    /// <summary>
    /// Each call bumps the counter before starting the matching stage: 0 runs Slenderman's, 1 runs
    /// Unity's, 2 runs SCP173's. Each stage coroutine disables OldTransporterButton's collider at
    /// once and re-enables it only when its dialogue ends, so presses can't skip ahead through the
    /// button.
    /// </summary>
    public void CounterTransports()
    {
        if (CounterTransportedUnit == 0)
        {
            CounterTransportedUnit++;
            StartCoroutine(SlenderTransportComplete());
        }
        else if (CounterTransportedUnit == 1)
        {
            CounterTransportedUnit++;
            StartCoroutine(UnityTransportComplete());
        }
        else if (CounterTransportedUnit == 2)
        {
            CounterTransportedUnit++;
            StartCoroutine(SCP173TransportComplete());
        }
    }

    /// <summary>
    /// Timed to the dialogue clips: each talk waits its clip's full length before the next light
    /// switch. The whole scene takes 7.3 s plus the lengths of IntroExoticButters and
    /// Intro2PutOnSuit.
    /// </summary>
    IEnumerator BeginScene()
    {
        Widescreen.SetActive(true);
        yield return new WaitForSeconds(5f);
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        FellowplayerDoor.SetActive(true);
        FellowPlayer1.SetActive(true);
        PlayerPrefs.SetInt("TotalCredits", 0);
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<AudioSource>().PlayOneShot(IntroExoticButters);
        yield return new WaitForSeconds(IntroExoticButters.length);
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        FellowplayerDoor.SetActive(false);
        FellowPlayer1.SetActive(false);
        // Moving the door while it is inactive makes it reappear at Locator1 for the second talk.
        FellowplayerDoor.transform.position = Locator1.position;
        yield return new WaitForSeconds(1f);
        FellowplayerDoor.SetActive(true);
        FellowPlayer2.SetActive(true);
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        yield return new WaitForSeconds(0.5f);
        this.GetComponent<AudioSource>().PlayOneShot(Intro2PutOnSuit);
        yield return new WaitForSeconds(Intro2PutOnSuit.length);
        FellowplayerDoor.SetActive(false);
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        yield return new WaitForSeconds(0.3f);
        // Movement returns only after both talks, just before the suit prop and spotlight appear.
        Player.GetComponent<CharacterController>().enabled = true;
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        FellowplayerSuit.SetActive(true);
        FellowPlayer2.SetActive(false);
        Spotlight.SetActive(true);
        Widescreen.SetActive(false);
    }

    public void BeginSuitTalk()
    {
        StartCoroutine(HasSuitOn());
    }

    /// <summary>
    /// Shows the arms and plays SuitWearCheck at 1.5x speed, hides them after a fixed 9 s, then
    /// plays a door talk. After that it enables BigDoor's script, clears isLocked, turns off its
    /// collider and, 0.3 s later, calls DoorFunctionRemoteAccess. The door's AudioSource plays for
    /// 4 s and is then stopped.
    /// </summary>
    public IEnumerator HasSuitOn()
    {
        PlayerARMSMesh.GetComponent<Renderer>().enabled = true;
        PlayerARMS.GetComponent<Animation>()["SuitWearCheck"].speed = 1.5f;
        PlayerARMS.GetComponent<Animation>().Play("SuitWearCheck");
        // The wait is fixed, not tied to the animation length. At 1.5x speed, 9 seconds covers
        // 13.5 seconds of the clip's own timeline.
        yield return new WaitForSeconds(9f);
        PlayerARMSMesh.GetComponent<Renderer>().enabled = false;
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        FellowplayerDoor.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        this.GetComponent<AudioSource>().PlayOneShot(Intro3OpeningDoor);
        yield return new WaitForSeconds(Intro3OpeningDoor.length);
        this.GetComponent<AudioSource>().PlayOneShot(LightSwitchOn);
        FellowplayerDoor.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        BigDoor.GetComponent<DoorSlideFunction>().enabled = true;
        BigDoor.GetComponent<DoorSlideFunction>().isLocked = false;
        BigDoor.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(0.3f);
        BigDoor.GetComponent<DoorSlideFunction>().DoorFunctionRemoteAccess();
        BigDoor.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4f);
        BigDoor.GetComponent<AudioSource>().Stop();
    }

    public void TransportSlender()
    {
        StartCoroutine(TransportingSlender());
    }

    public void PlayFinalPart()
    {
        StartCoroutine(FinalPart());
    }

    public void ExitGamewithSPCScene()
    {
        StartCoroutine(ExitGameTime());
    }

    /// <summary>
    /// Once the dialogue finishes, makes OldTransporterButton interactive and starts its pattern
    /// light, opening the first CounterTransports stage.
    /// </summary>
    IEnumerator TransportingSlender()
    {
        this.GetComponent<AudioSource>().PlayOneShot(Intro4ReturnSlender);
        yield return new WaitForSeconds(Intro4ReturnSlender.length);
        OldTransporterButton.GetComponent<Collider>().enabled = true;
        OldTransporterButton.GetComponent<PatternLightFlicker>().ActivatePatternLight();
    }

    /// <summary>
    /// Same shape as UnityTransportComplete: disable the button at once, spawn the effect at 3.2 s,
    /// hide the object at 6 s, wait 2 s, play the next dialogue, and re-enable the button when that
    /// dialogue ends.
    /// </summary>
    IEnumerator SlenderTransportComplete()
    {
        OldTransporterButton.GetComponent<PatternLightFlicker>().CancelInvoke();
        OldTransporterButton.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(3.2f);
        Instantiate(TransportEffectPrefab, EffectSpawnSlender.transform.position, EffectSpawnSlender.transform.rotation);
        yield return new WaitForSeconds(2.8f);
        Slenderman.SetActive(false);
        yield return new WaitForSeconds(2f);
        this.GetComponent<AudioSource>().PlayOneShot(Intro5ReturnUnity);
        yield return new WaitForSeconds(Intro5ReturnUnity.length);
        OldTransporterButton.GetComponent<Collider>().enabled = true;
        OldTransporterButton.GetComponent<PatternLightFlicker>().ActivatePatternLight();
    }

    IEnumerator UnityTransportComplete()
    {
        OldTransporterButton.GetComponent<PatternLightFlicker>().CancelInvoke();
        OldTransporterButton.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(3.2f);
        Instantiate(TransportEffectPrefab, EffectSpawnUnity.transform.position, EffectSpawnUnity.transform.rotation);
        yield return new WaitForSeconds(2.8f);
        Unity.SetActive(false);
        yield return new WaitForSeconds(2f);
        this.GetComponent<AudioSource>().PlayOneShot(Intro6ReturnSCP173);
        // The TV flicker starts 3 s into Intro6ReturnSCP173 and steps through materials 1, 2, 1,
        // 2, 1, 0 over 1.1 s.
        yield return new WaitForSeconds(3.0f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[1];
        yield return new WaitForSeconds(0.4f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[2];
        yield return new WaitForSeconds(0.1f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[1];
        yield return new WaitForSeconds(0.1f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[2];
        yield return new WaitForSeconds(0.1f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[1];
        yield return new WaitForSeconds(0.4f);
        TVScreenEEgg.GetComponent<Renderer>().material = TVShowWhiteFace[0];
        // By now 4.1 s of the clip have passed, so the button returns 0.1 s after the clip ends.
        // For example, a 10 s clip gives 3 + 1.1 + 6 = 10.1 s. A clip under 4 s gives a negative
        // wait, which resumes on the next frame.
        yield return new WaitForSeconds(Intro6ReturnSCP173.length - 4.0f);
        OldTransporterButton.GetComponent<Collider>().enabled = true;
        OldTransporterButton.GetComponent<PatternLightFlicker>().ActivatePatternLight();
    }

    /// <summary>
    /// Fires three effect bursts at 3, 6 and 9.2 s, with the transporter light flickering from the
    /// first. It hides SCP173 and stops the flicker at 12 s. After Intro7FindFuse it enables
    /// FuseOldTrans's collider instead of the button.
    /// </summary>
    IEnumerator SCP173TransportComplete()
    {
        OldTransporterButton.GetComponent<PatternLightFlicker>().CancelInvoke();
        OldTransporterButton.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(3f);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
        TransporterLight.GetComponent<RandomLightFlicker>().StartFlickering();
        this.GetComponent<AudioSource>().PlayOneShot(TransporterOldSound);
        yield return new WaitForSeconds(3.0f);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
        this.GetComponent<AudioSource>().PlayOneShot(TransporterOldSound);
        yield return new WaitForSeconds(3.2f);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
        yield return new WaitForSeconds(2.8f);
        SCP173.SetActive(false);
        // StopAllCoroutines halts every coroutine running on that RandomLightFlicker component.
        TransporterLight.GetComponent<RandomLightFlicker>().StopAllCoroutines();
        yield return new WaitForSeconds(2f);
        this.GetComponent<AudioSource>().PlayOneShot(Intro7FindFuse);
        yield return new WaitForSeconds(Intro7FindFuse.length);
        FuseOldTrans.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Switches the PDA to its on material, shows the wave and scanner, restarts the teleporter
    /// lights, and enables NewTransportButton only after Intro8Teleporter ends.
    /// </summary>
    IEnumerator FinalPart()
    {
        PDATransporter.GetComponent<Renderer>().material = PDATransporterON;
        PDAWave.SetActive(true);
        PDAScanner.SetActive(true);
        foreach (GameObject Lights in TeleporterLights)
        {
            // RandomMaterial.Start is called as an ordinary method here to restart what this
            // class's Start cancelled.
            Lights.GetComponent<RandomMaterial>().Start();
        }
        this.GetComponent<AudioSource>().PlayOneShot(Intro8Teleporter);
        yield return new WaitForSeconds(Intro8Teleporter.length);
        NewTransportButton.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Ending cutscene. Freezes movement and spawns six warp effects at random points 0.2 s apart
    /// (a point can come up more than once). Then it hides the HUD, switches to the panning camera
    /// and, 3 s later, starts the music alongside DelayInMusicTimer, which handles the fade and the
    /// scene load.
    /// </summary>
    IEnumerator ExitGameTime()
    {
        Player.GetComponent<CharacterController>().enabled = false;
        // With int arguments Random.Range excludes the maximum, so the index runs from 0 to Length
        // - 1.
        int WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        PlayerCanvas.SetActive(false);
        MainCamera.SetActive(true);
        CameraPanning.SetActive(true);
        
        yield return new WaitForSeconds(3f);
        // Times from here count from the music start: look-at at 1 s, first effect at 4.2 s,
        // teleporter close-up and warning light from 5 s to 8 s, SCP173B shown at 10 s.
        this.GetComponent<AudioSource>().PlayOneShot(CreatingSCP173BPart1);
        // Runs in parallel with the rest of this coroutine. Both switch cameras on their own, so
        // the order of cuts depends on CreatingSCP173BPart1's length.
        StartCoroutine(DelayInMusicTimer());
        Widescreen.SetActive(true);
        yield return new WaitForSeconds(1f);
        CameraPanning.GetComponent<LookAtTargets>().enabled = true;
        yield return new WaitForSeconds(3.2f);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
        yield return new WaitForSeconds(0.8f);
        CameraPanning.SetActive(false);
        CameraOnTeleporter.SetActive(true);
        WarningLight.GetComponent<PatternLightFlicker>().ActivatePatternLight();
        yield return new WaitForSeconds(3.0f);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
        CameraOnTeleporter.SetActive(false);
        CameraPanning.SetActive(true);
        yield return new WaitForSeconds(2f);
        SCP173B.SetActive(true);
        Instantiate(TransportEffectPrefab, EffectSpawnSCP.transform.position, EffectSpawnSCP.transform.rotation);
    }

    /// <summary>
    /// After Part1 ends, cuts to the close camera and plays Part2 with FirstShow at 1.8x speed. It
    /// starts the fade 4 s before Part2 ends and loads Intro as Part2 ends. For example, a 20 s
    /// Part2 fades at 16 s and loads at 20 s.
    /// </summary>
    IEnumerator DelayInMusicTimer()
    {
        yield return new WaitForSeconds(CreatingSCP173BPart1.length);
        CameraPanning.SetActive(false);
        CameraOnSCPClose.SetActive(true);
        this.GetComponent<AudioSource>().PlayOneShot(CreatingSCP173BPart2);
        SCP173B.GetComponent<Animation>()["FirstShow"].speed = 1.8f;
        SCP173B.GetComponent<Animation>().Play("FirstShow");
        yield return new WaitForSeconds(CreatingSCP173BPart2.length - 4.0f);
        // Both fader flags are set before StartingDelay is called.
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        yield return new WaitForSeconds(4f);
        Widescreen.SetActive(false);
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("Intro");
    }
}
