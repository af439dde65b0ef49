/*
 * Runs one Unity night-shift scene. Start resets cursor, time, audio and UI and freezes player
 * movement. When isLevel5 is set, it runs the BeginScene intro and a burst of warp spawns. Update
 * polls the clock and, at hour 6, starts another warp burst and FinishLevel, which loads
 * "LevelFinal". HallDeath, DeathTimer and DeathTimerRemote each lock the player, show the death
 * screen, call MinusCredits and reload this scene. The camera methods share CameraIndex and
 * SecurityCameraUsed and switch between five cameras, while SecurityButtons adjusts the
 * PowerMonitor drain values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level5FnaF : MonoBehaviour
{
    public bool isLevel5;
    /// <summary>
    /// Stops Update from starting FinishLevel more than once. Start resets it to false on every
    /// load.
    /// </summary>
    public bool isLevelCompleted;
    //Security Cameras Group
    public GameObject[] SecurityCameraGroup;
    /// <summary>
    /// Should always be SecurityCameraGroup[CameraIndex]. The cycling methods deactivate this
    /// object before they move on.
    /// </summary>
    public GameObject SecurityCameraUsed; //Camera that is turn onto.
    public bool SecurityOn;
    public GameObject PowerMonitor;
    public GameObject DeskPhone;

    /// <summary>
    /// Kept in the range 0 to 4 by the cycling methods. The wrap targets are hard-coded as 4, so
    /// SecurityCameraGroup needs at least five entries.
    /// </summary>
    public int CameraIndex;
    public GameObject PDACanvas;
    public GameObject Player;
    public GameObject MainCamera;
    //Black FadeOut
    public GameObject FaderScreen;
    //Loading Screen when click for a manninue
    public GameObject Loading; //LoadingScreen

    //TEXT BACKGROUND
    public GameObject TextBackground;
    public GameObject WideScreen;
    //Enemies
    public GameObject[] LightGroup;
    public GameObject[] ObjectsToDestroy;
    public GameObject[] ButtonsToDestroy;
    public GameObject FreddyKill;
    public GameObject FoxyKill;
    public GameObject[] AllTheEnemies;
    public GameObject[] EnemyControllers;
    public GameObject Fan;

    //HEADSET
    public GameObject[] HeadSet;


    public GameObject Blackscreen;
    public GameObject DeathScreen;
    public GameObject LoadingScreen;
    public AudioClip BloodSplatter;
    public AudioClip[] RandomSounds;

    public Transform LookAtThisToDie;

    public Text TextNotification;
    public GameObject Ambient;

    public GameObject AmbientMusic;
    public GameObject[] WarpSpawnPoint;
    public GameObject WarpingPrefab;
    /// <summary>
    /// Counts the instances spawned in the current TeleportSpawns burst. It goes back to 0 once six
    /// have spawned.
    /// </summary>
    public int WarpCounter;
    public GameObject RandomSPCGroup;
    public Text ClockTime;
    public AudioClip PowerFaliure;

    // Use this for initialization
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Writes 4 to the "LoadLevel" key every time the scene starts, including the reloads that
        // follow a death.
        PlayerPrefs.SetInt("LoadLevel", 4);

        Player = GameObject.FindWithTag("Player");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PDACanvas = GameObject.FindWithTag("PDACanvas");
        // Movement stays off until BeginScene turns it back on. If isLevel5 is false, nothing in
        // this class re-enables it.
        Player.GetComponent<CharacterController>().enabled = false;

        // WaitForSeconds uses scaled time. A timeScale of 0 left over from an earlier scene would
        // stall every coroutine here.
        Time.timeScale = 1;

        AudioListener.pause = false;

        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();

        Loading.SetActive(false);//NO LOAD

        WideScreen.SetActive(true);
        TextBackground.SetActive(false);

        TextNotification.text = string.Empty;

        // Lets the ambient source keep playing even when AudioListener.pause is set.
        Ambient.GetComponent<AudioSource>().ignoreListenerPause = true;

        // The phone cannot be used until the last step of BeginScene, about 16.5 seconds in.
        DeskPhone.GetComponent<Collider>().enabled = false;

        WarpCounter = 0;

        isLevelCompleted = false;

        SecurityOn = false;
        Fan.GetComponent<AutoMove>().enabled = true;
        foreach (GameObject TempCamera in SecurityCameraGroup)
        {
            TempCamera.SetActive(false);
        }
        // The first camera is selected but left inactive, so SecurityButtons activates it on the
        // first press.
        SecurityCameraUsed = SecurityCameraGroup[0];
        CameraIndex = 0;

        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        foreach (GameObject TempHead in HeadSet)
        {
            TempHead.SetActive(false);
        }

        if(isLevel5 == true)
        {
            StartCoroutine(BeginScene());
            // TeleportSpawns cancels itself after six calls, so this burst spawns at 0, 0.2, 0.4,
            // 0.6, 0.8 and 1.0 seconds.
            InvokeRepeating("TeleportSpawns", 0, 0.2f);
        }

        RandomSPCGroup.SetActive(true);
        RandomSPCGroup.GetComponent<RandomSetActive>().enabled = true;
        StartCoroutine(RandomSoundPlay());
    }

    public void Update()
    {
        // Polled every frame. The flag turns this into a one-shot trigger the first frame the
        // clock reports hour 6.
        if (ClockTime.GetComponent<ClockScript>().hours == 6 && isLevelCompleted == false)
        {
            isLevelCompleted = true;
            InvokeRepeating("TeleportSpawns", 0,0.2f);
            StartCoroutine(FinishLevel());
        }
    }
    IEnumerator RandomSoundPlay()
    {
        // The integer Random.Range excludes its maximum, so the wait is 80 to 109 whole seconds.
        yield return new WaitForSeconds(Random.Range(80,110));
        // RandomSounds needs at least one clip for this index to be valid.
        GetComponent<AudioSource>().PlayOneShot(RandomSounds[Random.Range(0,RandomSounds.Length)]);
        // Starts a fresh copy of this coroutine and lets the current one end, which repeats
        // forever.
        StartCoroutine(RandomSoundPlay());
    }
    IEnumerator FinishLevel()
    {
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        // Gives the fade to black two seconds before the scene changes.
        yield return new WaitForSeconds(2);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("LevelFinal");
    }
    IEnumerator BeginScene()
    {
        // Three seconds pass in total before the title card appears.
        yield return new WaitForSeconds(2);
        yield return new WaitForSeconds(1);

        TextNotification.text = "Fazbear's Testing Labs";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(5f);

        TextBackground.SetActive(false);
        
        // Control returns only after the five-second title card has closed.
        Player.GetComponent<CharacterController>().enabled = true;
        WideScreen.SetActive(false);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;

        yield return new WaitForSeconds(0.5f);
        TextNotification.text = "GAME SAVED";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(3);
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);
        yield return new WaitForSeconds(5);

        // Makes the phone clickable once the "GAME SAVED" message has cleared.
        DeskPhone.GetComponent<Collider>().enabled = true;
    }

    void TeleportSpawns()
    {
        // Stops extra calls from spawning more prefabs if the cancel has not yet taken effect.
        if (WarpCounter < 6)
        {
            var spawnPoint = WarpSpawnPoint[Random.Range(0, WarpSpawnPoint.Length)];
            Instantiate(WarpingPrefab, spawnPoint.transform.position, spawnPoint.transform.rotation);
            WarpCounter += 1;

            // The reset gives the next burst, started by Update, a full count of six.
            if (WarpCounter >= 6)
            {
                CancelInvoke("TeleportSpawns");
                WarpCounter = 0;
            }
        }
    }

    //DEATH
    public void HallDeath()
    {
        StartCoroutine(HallDeathTime());
    }
    IEnumerator HallDeathTime()
    {
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        // The integer range 0 to 2 gives 0 or 1, so Freddy and Foxy each have an even chance.
        int TempCount = Random.Range(0, 2);
        if (TempCount == 0) 
        {
            FreddyKill.SetActive(true);
            // Plays the "Attack" clip at double speed so the jumpscare is shorter.
            FreddyKill.GetComponent<Animation>()["Attack"].speed = 2;
        }
        else 
        {
            FoxyKill.SetActive(true);
            FoxyKill.GetComponent<Animation>()["Attack"].speed = 2;
        }
        yield return new WaitForSeconds(1);
        DeathScreen.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(BloodSplatter);

        LoadingScreen.SetActive(true);
        // The credit penalty is applied before the reload, so it is charged once per death.
        MainCamera.GetComponent<PlayerControl>().MinusCredits();
        yield return new WaitForSeconds(0.5f);

        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        SceneManager.LoadScene("Level5FnaF");
    }
    public void DeathTimer()
    {
        StartCoroutine(DeathTime());
    }

    IEnumerator DeathTime()
    {
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        yield return new WaitForSeconds(0.1f);
        // From here the power-out sequence takes about 25 seconds to reach the reload: 6.5 s, then
        // 14 s of flicker, 3 s, 1 s and 0.5 s.
        Blackscreen.SetActive(false);

        Ambient.GetComponent<AudioSource>().Stop();
        AmbientMusic.GetComponent<AudioSource>().Stop();
        Fan.GetComponent<AutoMove>().enabled = false;
        GetComponent<AudioSource>().PlayOneShot(PowerFaliure);
        // Places the player at a fixed spot facing a yaw of -180 degrees so the sequence plays
        // from a known view.
        Player.transform.position = new Vector3(0,1,0);
        Player.transform.eulerAngles = new Vector3(0,-180,0);
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        // The pending repeat calls are cancelled by name before the component and its object are
        // switched off.
        RandomSPCGroup.GetComponent<RandomSetActive>().CancelInvoke("RandomShowingItem");
        RandomSPCGroup.GetComponent<RandomSetActive>().enabled = false;
        RandomSPCGroup.SetActive(false);
        foreach (GameObject TempEnemy in AllTheEnemies)
        {
            TempEnemy.SetActive(false);
        }
        foreach (GameObject TempLight in LightGroup)
        {
            // Destroy removes these lights for the current scene instance only. Reloading the
            // scene restores them.
            Destroy(TempLight);
        }
        foreach (GameObject TempObject in ObjectsToDestroy)
        {
            Destroy(TempObject);
        }
        foreach (GameObject TempButton in ButtonsToDestroy)
        {
            Destroy(TempButton);
        }

        yield return new WaitForSeconds(6.5f);
        // The interval is drawn once, between 0.05 and 0.08 seconds, and kept for the whole
        // flicker.
        InvokeRepeating("HeadShowing", 0,Random.Range(0.05f,0.08f));

        yield return new WaitForSeconds(14);
        // Stops the flicker and hides every head, then waits three seconds before the Freddy
        // attack.
        CancelInvoke("HeadShowing");
        foreach (GameObject TempHead in HeadSet)
        {
            TempHead.SetActive(false);
        }
        yield return new WaitForSeconds(3);

        FreddyKill.SetActive(true);
        FreddyKill.GetComponent<Animation>()["Attack"].speed = 2;

        yield return new WaitForSeconds(1);

        DeathScreen.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(BloodSplatter);

        LoadingScreen.SetActive(true);
        MainCamera.GetComponent<PlayerControl>().MinusCredits();
        yield return new WaitForSeconds(0.5f);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        SceneManager.LoadScene("Level5FnaF");
    }

    void HeadShowing()
    {
        foreach (GameObject TempHead in HeadSet)
        {
            TempHead.SetActive(false);
        }
        // Each tick picks a head independently, so the same head can show twice in a row.
        var RndHeadNumber = Random.Range(0, HeadSet.Length);
        HeadSet[RndHeadNumber].SetActive(true);
    }
    public void DeathTimerRemote()
    {
        StartCoroutine(DeathTimeRemote());
    }

    /// <summary>
    /// Skips the jumpscare animation and goes straight to the death screen and reload after 0.5
    /// seconds.
    /// </summary>
    IEnumerator DeathTimeRemote()
    {
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;

        DeathScreen.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(BloodSplatter);

        LoadingScreen.SetActive(true);
        MainCamera.GetComponent<PlayerControl>().MinusCredits();
        yield return new WaitForSeconds(0.5f);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        SceneManager.LoadScene("Level5FnaF");
    }


    /// <summary>
    /// Only acts while the cameras are on. It steps down one index and wraps from 0 to 4. For
    /// example, index 0 goes to 4 and index 3 goes to 2.
    /// </summary>
    public void CheckCameraLeft()
    {
        if(SecurityOn == true)
        {
            if (CameraIndex > 0)
            {
                SecurityCameraUsed.SetActive(false);
                SecurityCameraUsed = SecurityCameraGroup[CameraIndex - 1];
                SecurityCameraUsed.SetActive(true);
                CameraIndex -= 1;
            }
            else if (CameraIndex <= 0)
            {
                SecurityCameraUsed.SetActive(false);
                SecurityCameraUsed = SecurityCameraGroup[4];
                SecurityCameraUsed.SetActive(true);
                CameraIndex = 4;
            }
        }
    }
    /// <summary>
    /// Steps up one index and wraps from 4 to 0. If the index is above 4, neither branch runs and
    /// nothing changes.
    /// </summary>
    public void CheckCameraRight()
    {
        if (SecurityOn == true)
        {
            if (CameraIndex < 4)
            {
                SecurityCameraUsed.SetActive(false);
                SecurityCameraUsed = SecurityCameraGroup[CameraIndex + 1];
                SecurityCameraUsed.SetActive(true);
                CameraIndex += 1;
            }
            else if (CameraIndex == 4)
            {
                SecurityCameraUsed.SetActive(false);
                SecurityCameraUsed = SecurityCameraGroup[0];
                SecurityCameraUsed.SetActive(true);
                CameraIndex = 0;
            }
        }
    }
    /// <summary>
    /// Turning the cameras on adds 0.1 to UsageDrain and takes 1 from TimeDrain. Turning them off
    /// reverses both changes. For example, a UsageDrain of 0.2 becomes 0.3, and the usage bar's x
    /// scale is set to 0.3.
    /// </summary>
    public void SecurityButtons()
    {
        if(SecurityOn == true)
        {
            SecurityCameraUsed.SetActive(false);
            SecurityOn = false;
            PowerMonitor.GetComponent<PowerUsage>().TimeDrain += 1;
            PowerMonitor.GetComponent<PowerUsage>().UsageDrain -= 0.1f;
            // The bar's width always mirrors the current UsageDrain value.
            PowerMonitor.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerMonitor.GetComponent<PowerUsage>().UsageDrain, 1, 1);
        }
        else if(SecurityOn == false)
        {
            SecurityCameraUsed.SetActive(true);
            SecurityOn = true;
            PowerMonitor.GetComponent<PowerUsage>().TimeDrain -= 1;
            PowerMonitor.GetComponent<PowerUsage>().UsageDrain += 0.1f;
            PowerMonitor.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerMonitor.GetComponent<PowerUsage>().UsageDrain, 1, 1);
        }
    }
}
