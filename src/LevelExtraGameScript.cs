/*
 * Runs a level whose progress is driven by other scripts through ActivateTrigger, GiveFuse and
 * LevelEnding. Start writes PlayerPrefs values, resets the cursor, time scale, audio and UI, and
 * hides the exit trigger and both power cores while showing the key. When isLevelExtra is set,
 * BeginScene plays an intro and releases the player. LevelEnding fades to black during a warp
 * burst and loads HomeBase two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class LevelExtraGameScript : MonoBehaviour
{
    /// <summary>
    /// Only BeginScene re-enables the controllers that Start disables, so when this is false the
    /// player stays frozen.
    /// </summary>
    public bool isLevelExtra;
    public bool isLevelCompleted;

    public GameObject PDACanvas;

    public GameObject Player;
    public GameObject MainCamera;
    public GameObject FaderScreen;
    public GameObject Loading;
    public GameObject TextBackground;
    public GameObject WideScreen;
    public GameObject Crosshair;
    public Text TextNotification;
    public GameObject AmbientSound;

    public GameObject[] WarpSpawnPoint;
    public GameObject WarpingPrefab;
    public int WarpCounter;


    public AudioClip AutoCue;
    public AudioClip IntroToLevel;

    /// <summary>
    /// Only reset to false in Start; this class never reads them.
    /// </summary>
    public bool HasFuse;
    public bool GotKey;

    public GameObject TriggerToExit;
    public GameObject OriginalPowerCore;
    public GameObject SlenderPowerCore;
    public GameObject Key;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Writes 0 under two keys and stores "LoadLevel". The same "LoadLevel" value is written
        // again at the end of Start.
        PlayerPrefs.SetInt("FolderSparkyDrone", 0);
        PlayerPrefs.SetInt("EnchantmentSparky", 0);
        PlayerPrefs.SetInt("LoadLevel", 6);

        Player = GameObject.FindWithTag("Player");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PDACanvas = GameObject.FindWithTag("PDACanvas");
        // The crosshair is found by tag, which replaces the Inspector reference.
        Crosshair = GameObject.FindWithTag("CrosshairDot");

        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;

        Time.timeScale = 1;
        AudioListener.pause = false;

        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        Loading.SetActive(false);
        WideScreen.SetActive(true);
        Crosshair.SetActive(false);
        TextBackground.SetActive(false);
        TextNotification.text = string.Empty;
        // The ambient source keeps playing even when AudioListener.pause is set.
        AmbientSound.GetComponent<AudioSource>().ignoreListenerPause = true;

        WarpCounter = 0;

        isLevelCompleted = false;

        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;

        if (isLevelExtra)
        {
            StartCoroutine(BeginScene());
        }

        HasFuse = false;
        GotKey = false;
        TriggerToExit.SetActive(false);
        OriginalPowerCore.SetActive(false);
        SlenderPowerCore.SetActive(false);
        Key.SetActive(true);
        PlayerPrefs.SetInt("LoadLevel", 6);
    }

    /// <summary>
    /// Clips play through this object's AudioSource. Only AutoCue's length is waited on, so
    /// IntroToLevel overlaps the banners that follow. Control returns about AutoCue.length + 13 s
    /// after Start.
    /// </summary>
    IEnumerator BeginScene()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<AudioSource>().PlayOneShot(AutoCue);
        yield return new WaitForSeconds(AutoCue.length);
        GetComponent<AudioSource>().PlayOneShot(IntroToLevel);

        yield return new WaitForSeconds(1f);
        TextNotification.text = "The Subjects";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(4f);
        TextBackground.SetActive(false);

        yield return new WaitForSeconds(1f);
        TextNotification.text = "GAME SAVED";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(3f);
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);

        yield return new WaitForSeconds(1f);
        Player.GetComponent<CharacterController>().enabled = true;
        Player.GetComponent<FirstPersonController>().enabled = true;
        WideScreen.SetActive(false);
        Crosshair.SetActive(true);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
    }

    /// <summary>
    /// Spawns one warp effect per call and cancels its own invoke after six, resetting the counter
    /// so a later burst gives six more.
    /// </summary>
    void TeleportSpawns()
    {
        if (WarpCounter < 6)
        {
            GameObject WarpSpawn = WarpSpawnPoint[Random.Range(0, WarpSpawnPoint.Length)];
            Instantiate(WarpingPrefab, WarpSpawn.transform.position, WarpSpawn.transform.rotation);
            WarpCounter++;
            if (WarpCounter >= 6)
            {
                CancelInvoke("TeleportSpawns");
                WarpCounter = 0;
            }
        }
    }

    public void ActivateTrigger()
    {
        TriggerToExit.SetActive(true);
    }

    public void GiveFuse()
    {
        StartCoroutine(GiveFuseDelay());
    }

    /// <summary>
    /// Shows SlenderPowerCore one second after GiveFuse is called.
    /// </summary>
    IEnumerator GiveFuseDelay()
    {
        yield return new WaitForSeconds(1f);
        SlenderPowerCore.SetActive(true);
    }

    public void LevelEnding()
    {
        StartCoroutine(LevelEndingNow());
    }

    /// <summary>
    /// The warp burst of about one second runs during the fade. Only the CharacterController is
    /// disabled, and the PDA is re-enabled before HomeBase loads.
    /// </summary>
    IEnumerator LevelEndingNow()
    {
        InvokeRepeating("TeleportSpawns", 0f, 0.2f);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        Player.GetComponent<CharacterController>().enabled = false;
        yield return new WaitForSeconds(2f);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        Loading.SetActive(true);
        SceneManager.LoadScene("HomeBase");
    }
}
