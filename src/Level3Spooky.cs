/*
 * Runs one level's scripted sequence as a chain of coroutines. Start resets the scene and freezes
 * the player, then BeginScene plays the intro and hands control back. Public entry points drive
 * the rest: FadingIntoRooms swaps in the next generated room, PowerControl checks the dials and,
 * when they match, starts ShowSpooky, which runs SpookyHunt alongside it, and
 * ExitGameWithSpookyScene plays the exit and loads the next scene. Update reads FollowCamera every
 * frame to pick where the creature's NavMeshAgent heads. During cutscenes the player is frozen by
 * disabling its CharacterController and FirstPersonController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class Level3Spooky : MonoBehaviour
{

    /// <summary>
    /// Player, MainCamera, PDACanvas and Crosshair are replaced in Awake by tag lookups, so values
    /// assigned in the inspector are not kept.
    /// </summary>
    public GameObject Player;
    public GameObject MainCamera;
    public GameObject PDACanvas;
    public GameObject SpookyFinal;
    public GameObject SpookyUnit;
    public GameObject SpookyAxe;
    public GameObject SpookyStaff;

    public GameObject Specimen2;
    public GameObject Specimen4;
    public GameObject Specimen8;
    public GameObject Location1;
    public GameObject Location2;
    public GameObject Location3;

    public Transform RotatorReference;

    public GameObject RoomSpawnLocation;
    public GameObject[] WarpSpawnPoint;
    public GameObject WarpingPrefab;

    public GameObject SpookyDoor;
    public GameObject SpookyDoorOpen;

    public GameObject[] SpookyCobbleRooms;
    public GameObject[] SpookyCastleRooms;
    public GameObject SpookyFinalRoom;
    /// <summary>
    /// Holds the room currently shown. FadingandLoading destroys it before spawning or activating
    /// the next one.
    /// </summary>
    public GameObject RoomUsed;
    /// <summary>
    /// Index into SpookyCobbleRooms or SpookyCastleRooms, chosen at random on each room change.
    /// </summary>
    public int CountRoom;
    public GameObject SpookyRoomFinalTele;

    public GameObject ContainmentCell;

    public GameObject FaderCanvas;
    public GameObject FaderScreen;
    public GameObject LoadingScreen;
    public GameObject Widescreen;
    public GameObject Crosshair;
    public GameObject CameraSpookyRotate;
    public GameObject CameraSpookyZoom;
    public GameObject CameraSpookyShock;
    public GameObject CameraSpooky3D;
    public GameObject CameraExit;

    public GameObject TextBackground;
    public Text TextNotification;
    public Text RoomNumberText;
    /// <summary>
    /// Counts room transitions. FadingandLoading uses it to pick the room type, and it jumps from
    /// 50 to 2050.
    /// </summary>
    public int RoomNumber;
    public bool isCompletedLevel;

    /// <summary>
    /// While true, Update sends the creature toward the shock camera. SpookyHunt clears it to start
    /// the chase.
    /// </summary>
    public bool FollowCamera;

    public Text IndicatorPuzzle;
    /// <summary>
    /// Three random values, each from 3 to 23, shown on IndicatorPuzzle in Start. PowerControl does
    /// not read them.
    /// </summary>
    public int Code1;
    public int Code2;
    public int Code3;

    public GameObject AmbientSoundUnit;
    public GameObject AmbientSoundHorror;
    public GameObject AmbientSoundHorrorLoop;
    public AudioClip SpookyAmbient1;
    public AudioClip SpookyAmbient2;
    public AudioClip SpookyMainHorror;
    public AudioClip SpookyHorrorPart1;
    public AudioClip SpookyHorrorPart2;
    public AudioClip AutoCue;
    public AudioClip IntroToLevel;
    public AudioClip CreditChit;
    public AudioClip Blip;
    public AudioClip MetalDoorBig;
    public AudioClip Steam;
    public AudioClip DoorBreak;
    public AudioClip PowerFailed;
    public AudioClip Alarm2;
    public AudioClip PowerFaliure;

    public Material GlowRedTexture;
    public Material GlowGreenTexture;

    public GameObject Dial1;
    public GameObject Dial2;
    public GameObject Dial3;
    public GameObject Dial4;

    public GameObject PowerLines;
    public GameObject PowerBeams;

    public GameObject Steam1;
    public GameObject Steam2;
    public GameObject Steam3;

    /// <summary>
    /// Latest specimen spawned by a GenerateSpecimen method. Each call overwrites it; earlier
    /// instances stay in the scene.
    /// </summary>
    public GameObject SpecimenCalled;
    public int SpecimenCallingCard;

    /// <summary>
    /// Every element needs a Light component, because Start reads one from each entry with
    /// GetComponent.
    /// </summary>
    public GameObject[] LightGroup;

    public GameObject BigMetalDoor2;


    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so these tag lookups finish before Start uses Player and
        // MainCamera. FindWithTag returns null when no object has the tag.
        Player = GameObject.FindWithTag("Player");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PDACanvas = GameObject.FindWithTag("PDACanvas");
        Crosshair = GameObject.FindWithTag("CrosshairDot");
    }


    // Use this for initialization
    void Start()
    {

        // Locks and hides the mouse cursor for first-person control.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        // Stores the value 3 under the PlayerPrefs key "LoadLevel".
        PlayerPrefs.SetInt("LoadLevel", 3);

        SpecimenCalled = null;
        SpecimenCallingCard = 0;

        // With ignoreListenerPause set, these sources keep playing even while AudioListener.pause
        // is true.
        AmbientSoundUnit.GetComponent<AudioSource>().ignoreListenerPause = true;
        AmbientSoundHorror.GetComponent<AudioSource>().ignoreListenerPause = true;
        AmbientSoundHorrorLoop.GetComponent<AudioSource>().ignoreListenerPause = true;

        // The agent starts slow and disabled. SpookyHunt enables it partway through the cutscene
        // and later raises its speed.
        SpookyUnit.GetComponent<NavMeshAgent>().speed = 0.2f;
        SpookyUnit.GetComponent<NavMeshAgent>().enabled = false;
        SpookyAxe.SetActive(false);
        SpookyStaff.SetActive(false);
        SpookyUnit.SetActive(false);
        SpookyFinal.SetActive(false);

        isCompletedLevel = false;
        FollowCamera = true;


        AmbientSoundUnit.SetActive(true);
        AmbientSoundHorror.SetActive(false);
        AmbientSoundHorrorLoop.SetActive(false);

        SpookyFinalRoom.SetActive(false);
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(false);
        CameraSpookyShock.SetActive(false);
        CameraSpooky3D.SetActive(false);
        CameraExit.SetActive(false);
        MainCamera.SetActive(true);

        Steam1.SetActive(false);
        Steam2.SetActive(false);
        Steam3.SetActive(false);

        // Freezes the player during the intro. BeginScene turns both components back on when the
        // intro ends.
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;

        // Starts a fade from black to clear on the fader.
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();

        Widescreen.SetActive(true);
        Crosshair.SetActive(false);

        LoadingScreen.SetActive(false);

        // Both counters start at zero, so the first FadingandLoading call brings up room 1.
        CountRoom = 0;
        RoomNumber = 0;
        RoomNumberText.text = "ROOM " + RoomNumber;

        PowerBeams.SetActive(true);

        // The integer overload of Random.Range excludes the upper bound, so each code is between 3
        // and 23.
        Code1 = Random.Range(3, 24);
        Code2 = Random.Range(3, 24);
        Code3 = Random.Range(3, 24);

        IndicatorPuzzle.text = "" + Code1 + "  " + Code2 + "  " + Code3;

        PowerLines.GetComponent<Renderer>().material = GlowGreenTexture;

        // Makes the dials usable. PowerControl turns these colliders off again once the right
        // combination is set.
        Dial1.GetComponent<Collider>().enabled = true;
        Dial2.GetComponent<Collider>().enabled = true;
        Dial3.GetComponent<Collider>().enabled = true;
        Dial4.GetComponent<Collider>().enabled = true;

        // Restores full ambient light and white lights. ShowSpooky later changes both.
        RenderSettings.ambientIntensity = 5.00f;
        foreach (GameObject Light in LightGroup)
        {
            Light.GetComponent<UnityEngine.Light>().color = Color.white;
        }

        StartCoroutine(BeginScene());
    }
	

	// Update is called once per frame
	public void Update () {
        // During the cutscene the creature walks toward the shock camera so it approaches the
        // shot. Once FollowCamera is cleared, it targets the player. A disabled agent gets none.
        if (FollowCamera == true && SpookyUnit != null && SpookyUnit.GetComponent<NavMeshAgent>().isActiveAndEnabled)
        {
            SpookyUnit.GetComponent<NavMeshAgent>().destination = CameraSpookyShock.transform.position;
        }
        else if (SpookyUnit.GetComponent<NavMeshAgent>().isActiveAndEnabled)
        {
            SpookyUnit.GetComponent<NavMeshAgent>().destination = Player.transform.position;
        }
    }

    /// <summary>
    /// Each call starts its own coroutine. Calls that overlap run side by side, and each one
    /// increments RoomNumber.
    /// </summary>
    public void FadingIntoRooms()
    {
        StartCoroutine(FadingandLoading());
    }
    public void ExitGameWithSpookyScene()
    {
        StartCoroutine(ExitTheLevelToLevel4());
    }

    /// <summary>
    /// Triggers only when all four dials show 2, 5, 3 and 7. Each dial is read through a different
    /// counter field on its RotateDials component.
    /// </summary>
    public void PowerControl()
    {
        if(Dial1.GetComponent<RotateDials>().Dial1Count == 2 && Dial2.GetComponent<RotateDials>().Dial2Count == 5 && Dial3.GetComponent<RotateDials>().Dial3Count == 3 && Dial4.GetComponent<RotateDials>().Dial4Count == 7)
        {
            // Switches the power lines to red, removes the beams, and disables the dial colliders
            // so the dials can no longer be clicked, before the blackout cutscene starts.
            PowerLines.GetComponent<Renderer>().material = GlowRedTexture;
            PowerBeams.SetActive(false);
            Dial1.GetComponent<Collider>().enabled = false;
            Dial2.GetComponent<Collider>().enabled = false;
            Dial3.GetComponent<Collider>().enabled = false;
            Dial4.GetComponent<Collider>().enabled = false;
            StartCoroutine(ShowSpooky());
        }
    }

    /// <summary>
    /// Freezes the player and PDA, cuts to the exit camera, breaks the door open and shows
    /// SpookyFinal. It then spawns six warp effects 0.2 s apart, fading to black after the third,
    /// and loads the scene.
    /// </summary>
    IEnumerator ExitTheLevelToLevel4()
    {
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        yield return new WaitForSeconds(0.5f);
        MainCamera.SetActive(false);
        CameraExit.SetActive(true);
        yield return new WaitForSeconds(3f);
        SpookyDoor.SetActive(false);
        SpookyDoorOpen.SetActive(true);
        SpookyDoorOpen.GetComponent<AudioSource>().PlayOneShot(DoorBreak);
        yield return new WaitForSeconds(0.1f);
        SpookyFinal.SetActive(true);
        yield return new WaitForSeconds(2f);
        // Random.Range(0, Length) gives a valid index when the array is non-empty, so
        // WarpSpawnPoint needs at least one entry. The same point can be chosen more than once.
        int WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        // The fade to black starts halfway through the warp burst, so the last three effects
        // appear while the screen darkens.
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(0.2f);
        WarpPointSelected = UnityEngine.Random.Range(0, WarpSpawnPoint.Length);
        Instantiate(WarpingPrefab, WarpSpawnPoint[WarpPointSelected].transform.position, WarpSpawnPoint[WarpPointSelected].transform.rotation);
        yield return new WaitForSeconds(1f);
        // Re-enables the PDA and shows the loading screen before the synchronous LoadScene call.
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("Level6Prison");
    }


    /// <summary>
    /// Fades to black and waits 1.3 s so the room swap happens off screen. It then advances
    /// RoomNumber, builds the next room, moves the player to the start point and fades back in.
    /// Example: calls 1 to 49 give random cobble rooms. Call 50 shows the final room and sets
    /// RoomNumber to 2050. Calls giving 2051 to 2079 use castle rooms, and 2080 shows the teleport
    /// room.
    /// </summary>
    IEnumerator FadingandLoading()
    {
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        yield return new WaitForSeconds(1.3f);
        RoomNumber++;
        RoomNumberText.text = "ROOM  " + RoomNumber;
        if (RoomNumber != 50)
        {
            if (RoomNumber < 2050)
            {
                // Rooms can repeat, because each index is drawn independently of earlier ones.
                CountRoom = Random.Range(0, SpookyCobbleRooms.Length);
                Destroy(RoomUsed);
                RoomUsed = Instantiate(SpookyCobbleRooms[CountRoom], RoomSpawnLocation.transform.position, Player.transform.rotation);
                // The clone is spawned with the player's rotation and then turned 180° about Y.
                RoomUsed.transform.Rotate(0, 180f, 0);
            }
            // This second if is separate from the first, so for a RoomNumber below 2050 its
            // else-branch also runs. That branch only acts when RoomNumber equals 2080.
            if (RoomNumber >= 2050 && RoomNumber < 2080)
            {
                RenderSettings.ambientIntensity = 2.00f;
                CountRoom = Random.Range(0, SpookyCastleRooms.Length);
                Destroy(RoomUsed);
                RoomUsed = Instantiate(SpookyCastleRooms[CountRoom], RoomSpawnLocation.transform.position, Player.transform.rotation);
                RoomUsed.transform.Rotate(0, 180f, 0);
            }

            else
            if (RoomNumber == 2080)
            {
                RenderSettings.ambientIntensity = 2.00f;
                Destroy(RoomUsed);
                RoomNumberText.text = "ROOM  " + RoomNumber;
                // RoomUsed now refers to the scene's own teleport-room object rather than a clone.
                // Past 2080 no branch matches, so the room stays and only the player is
                // repositioned.
                RoomUsed = SpookyRoomFinalTele;
                SpookyRoomFinalTele.SetActive(true);
                RoomUsed.transform.Rotate(0, 0f, 0);
                // Closes the door again, stops the horror tracks and restarts the calm ambient
                // clip on a loop.
                SpookyDoorOpen.SetActive(false);
                SpookyDoor.SetActive(true);
                AmbientSoundUnit.GetComponent<AudioSource>().Stop();
                AmbientSoundHorror.SetActive(false);
                AmbientSoundHorrorLoop.SetActive(false);
                AmbientSoundUnit.SetActive(true);
                AmbientSoundUnit.GetComponent<AudioSource>().clip = SpookyAmbient1;
                AmbientSoundUnit.GetComponent<AudioSource>().loop = true;
                AmbientSoundUnit.GetComponent<AudioSource>().Play();
            }
        }
        else
        if (RoomNumber == 50)
        {
            Destroy(RoomUsed);
            // Jumps the counter so the next call gives 2051 and enters the castle range.
            RoomNumber = 2050;
            RoomNumberText.text = "ROOM  " + RoomNumber;
            // RoomUsed refers to the scene's SpookyFinalRoom itself, so the next call's
            // Destroy(RoomUsed) removes that object from the scene.
            RoomUsed = SpookyFinalRoom;
            SpookyFinalRoom.SetActive(true);
            RoomUsed.transform.Rotate(0, 0f, 0);
            RenderSettings.ambientIntensity = 4.00f;
        }
        // The transform is set while the CharacterController is still disabled, and the controller
        // is enabled only afterwards. Otherwise the controller's own position could override the
        // move.
        Player.transform.position = new Vector3(0, 1, 0);
        Player.transform.rotation = RotatorReference.rotation;
        Player.GetComponent<CharacterController>().enabled = true;
        Player.GetComponent<FirstPersonController>().enabled = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
    }

    /// <summary>
    /// Keeps the PDA locked while the intro plays. Control returns after 2 s + AutoCue length + 5 +
    /// 2.5 + 3 + 9 s. Example: with a 1 s cue, control returns at 22.5 s.
    /// </summary>
    IEnumerator BeginScene()
    {
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        AmbientSoundUnit.GetComponent<AudioSource>().loop = true;
        AmbientSoundUnit.GetComponent<AudioSource>().PlayOneShot(SpookyAmbient2);
        yield return new WaitForSeconds(2f);
        GetComponent<AudioSource>().PlayOneShot(AutoCue);
        // Waiting for the cue's length keeps IntroToLevel from overlapping it on the same
        // AudioSource.
        yield return new WaitForSeconds(AutoCue.length);
        GetComponent<AudioSource>().PlayOneShot(IntroToLevel);
        TextNotification.text = "Unknown Jumpscare Building";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(5f);
        TextBackground.SetActive(false);
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(0.5f);
        TextNotification.text = "GAME SAVED";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(3f);
        TextNotification.text = "";
        TextBackground.SetActive(false);
        yield return new WaitForSeconds(9f);
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);
        Player.GetComponent<CharacterController>().enabled = true;
        Player.GetComponent<FirstPersonController>().enabled = true;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        // The player is unfrozen and the PDA is re-enabled before LaterCreditUpdating is called.
        PDACanvas.GetComponent<PDADatabase>().LaterCreditUpdating();
        // The cue and credit sound play 44 s after the player regains control.
        yield return new WaitForSeconds(44f);
        GetComponent<AudioSource>().PlayOneShot(AutoCue);
        yield return new WaitForSeconds(AutoCue.length);
        GetComponent<AudioSource>().PlayOneShot(CreditChit);
    }


    /// <summary>
    /// Plays a blackout, then red alarm lighting, then starts SpookyHunt in parallel and keeps
    /// switching cameras on its own timeline. It ends on the zoom camera 9.5 s after SpookyHunt
    /// starts.
    /// </summary>
    IEnumerator ShowSpooky()
    {
        // Zero ambient light with every light object inactive gives a full blackout for 6 s.
        RenderSettings.ambientIntensity = 0.00f;
        foreach (GameObject Light in LightGroup)
        {
            Light.SetActive(false);
        }
        AmbientSoundUnit.GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(PowerFailed);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        yield return new WaitForSeconds(0.5f);
        // Only the CharacterController is disabled here, and the end of SpookyHunt restores it and
        // the PDA when the cutscene ends.
        Player.GetComponent<CharacterController>().enabled = false;
        CameraSpookyRotate.SetActive(true);
        CameraSpookyZoom.SetActive(false);
        CameraSpookyShock.SetActive(false);
        CameraSpooky3D.SetActive(false);
        MainCamera.SetActive(false);
        Widescreen.SetActive(true);
        Crosshair.SetActive(false);
        yield return new WaitForSeconds(6f);
        // The lights come back at intensity 1 and red. The creature appears without its weapons,
        // which SpookyHunt warps in later.
        RenderSettings.ambientIntensity = 1.00f;
        foreach (GameObject Light in LightGroup)
        {
            Light.SetActive(true);
            Light.GetComponent<UnityEngine.Light>().color = Color.red;
        }
        SpookyUnit.SetActive(true);
        SpookyAxe.SetActive(false);
        SpookyStaff.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(Alarm2);
        // The alarm plays twice back to back, because the wait equals the clip length.
        yield return new WaitForSeconds(Alarm2.length);
        GetComponent<AudioSource>().PlayOneShot(Alarm2);
        yield return new WaitForSeconds(1.8f);
        AmbientSoundUnit.GetComponent<AudioSource>().loop = true;
        // SpookyHunt is started right after this clip begins. Its first wait uses this clip's
        // length, so its camera cut lines up with the music.
        AmbientSoundUnit.GetComponent<AudioSource>().PlayOneShot(SpookyHorrorPart1);
        StartCoroutine(SpookyHunt());
        yield return new WaitForSeconds(3f);
        // The clip speed is set before Play, so the cell opens 1.5 times faster.
        ContainmentCell.GetComponent<Animation>()["CellOpen"].speed = 1.5f;
        ContainmentCell.GetComponent<Animation>().Play("CellOpen");
        yield return new WaitForSeconds(2f);
        Steam1.SetActive(true);
        Steam2.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(true);
        CameraSpookyShock.SetActive(false);
        CameraSpooky3D.SetActive(false);
        MainCamera.SetActive(false);
        Steam3.SetActive(true);
    }


    /// <summary>
    /// Runs alongside ShowSpooky and times itself against SpookyHorrorPart1's length L. Before the
    /// final wait, L + 23.3 s have passed since it started. The wait of L - 23 s brings the chase
    /// loop to 2L + 0.3 s. Example: with L = 60, the chase starts 120.3 s in.
    /// </summary>
    IEnumerator SpookyHunt()
    {
        yield return new WaitForSeconds(SpookyHorrorPart1.length - 0.5f);
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(false);
        CameraSpookyShock.SetActive(true);
        CameraSpooky3D.SetActive(false);
        MainCamera.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // CrossFade starts the clip, and the speed change on its state then doubles its playback
        // rate.
        SpookyUnit.GetComponent<Animation>().CrossFade("HeadRise");
        SpookyUnit.GetComponent<Animation>()["HeadRise"].speed = 2f;
        AmbientSoundUnit.SetActive(false);
        AmbientSoundHorror.SetActive(true);
        yield return new WaitForSeconds(1f);
        SpookyUnit.GetComponent<Animation>().CrossFade("Idle");
        SpookyUnit.GetComponent<Animation>()["Idle"].speed = 2f;
        yield return new WaitForSeconds(2f);
        // Once the agent is enabled, Update begins steering it toward the shock camera, because
        // FollowCamera is still true.
        SpookyUnit.GetComponent<NavMeshAgent>().enabled = true;
        yield return new WaitForSeconds(4f);
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(false);
        // Only the Camera component is turned off here, not its GameObject, so the RisingOthers
        // shot below can turn the view back on with the object still active.
        CameraSpookyShock.GetComponent<Camera>().enabled = false;
        CameraSpooky3D.SetActive(true);
        MainCamera.SetActive(false);
        yield return new WaitForSeconds(3f);
        // Plays the big door's opening animation at normal speed together with its sound.
        BigMetalDoor2.GetComponent<Animation>()["DoorSteelBigOpen"].speed = 1;
        BigMetalDoor2.GetComponent<Animation>().Play("DoorSteelBigOpen");
        BigMetalDoor2.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4f);
        SpookyUnit.GetComponent<Animation>().CrossFade("RisingOthers");
        SpookyUnit.GetComponent<Animation>()["RisingOthers"].speed = 2.6f;
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(false);
        CameraSpookyShock.GetComponent<Camera>().enabled = true;
        CameraSpooky3D.SetActive(false);
        MainCamera.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        // Each warp effect spawns at a weapon's position, and that weapon is shown 0.3 s later so
        // the effect covers its appearance.
        Instantiate(WarpingPrefab, SpookyStaff.transform.position, SpookyAxe.transform.rotation);
        yield return new WaitForSeconds(0.3f);
        SpookyStaff.SetActive(true);
        yield return new WaitForSeconds(2.4f);
        Instantiate(WarpingPrefab, SpookyAxe.transform.position, SpookyStaff.transform.rotation);
        yield return new WaitForSeconds(0.3f);
        SpookyAxe.SetActive(true);
        yield return new WaitForSeconds(4.8f);
        SpookyUnit.GetComponent<Animation>()["Idle"].speed = 2f;
        SpookyUnit.GetComponent<Animation>().CrossFade("Idle");
        CameraSpookyRotate.SetActive(false);
        CameraSpookyZoom.SetActive(false);
        CameraSpookyShock.SetActive(false);
        CameraSpooky3D.SetActive(false);
        MainCamera.SetActive(true);
        // Returns the view to the main camera and unfreezes the player. The FirstPersonController
        // is left as it is.
        Player.GetComponent<CharacterController>().enabled = true;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);
        yield return new WaitForSeconds(SpookyHorrorPart1.length - 23f);
        AmbientSoundHorror.SetActive(false);
        AmbientSoundHorrorLoop.SetActive(true);
        // With FollowCamera cleared, Update now targets the player. The agent moves at 0.5 for 2 s
        // before rising to 2.8.
        FollowCamera = false;
        SpookyUnit.GetComponent<NavMeshAgent>().acceleration = 8f;
        SpookyUnit.GetComponent<NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(2f);
        SpookyUnit.GetComponent<NavMeshAgent>().speed = 2.8f;

    }

    /// <summary>
    /// Spawns the specimen at Location1 with its agent on and IsManualMovement off, and starts its
    /// ArmRaised animation.
    /// </summary>
    public void GenerateSpecimen2()
    {
        SpecimenCalled = Instantiate(Specimen2, Location1.transform.position, Location1.transform.rotation);
        SpecimenCalled.GetComponent<NavMeshAgent>().enabled = true;
        SpecimenCalled.GetComponent<SpecimenAI>().IsManualMovement = false;
        SpecimenCalled.GetComponent<Animation>().CrossFade("ArmRaised");
    }

    /// <summary>
    /// Same as GenerateSpecimen2, but spawns at Location2.
    /// </summary>
    public void GenerateSpecimen4()
    {
        SpecimenCalled = Instantiate(Specimen4, Location2.transform.position, Location2.transform.rotation);
        SpecimenCalled.GetComponent<NavMeshAgent>().enabled = true;
        SpecimenCalled.GetComponent<SpecimenAI>().IsManualMovement = false;
        SpecimenCalled.GetComponent<Animation>().CrossFade("ArmRaised");
    }

    /// <summary>
    /// Spawns at Location3 and plays Attack at double speed instead of ArmRaised.
    /// </summary>
    public void GenerateSpecimen8()
    {
        SpecimenCalled = Instantiate(Specimen8, Location3.transform.position, Location3.transform.rotation);
        SpecimenCalled.GetComponent<NavMeshAgent>().enabled = true;
        SpecimenCalled.GetComponent<SpecimenAI>().IsManualMovement = false;
        SpecimenCalled.GetComponent<Animation>().CrossFade("Attack");
        SpecimenCalled.GetComponent<Animation>()["Attack"].speed = 2f;
    }

}
