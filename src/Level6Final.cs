/*
 * Runs a scripted boss level. Start freezes the player, resets the UI, cameras and weapons, and,
 * when isLevel6 is set, plays an intro alongside a burst of warp effects. Another script calls
 * BringInSparky, whose long coroutine switches between cutscene cameras and player control, hands
 * over the weapon, and starts two loops that restart themselves: one for ripples and one for
 * projectiles. DeathToBoss starts repeated explosions and a fade, then loads FinalScene. Each
 * cutscene disables the CharacterController and the PDA, shows the widescreen bars and hides the
 * crosshair, then reverses all four to give control back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Level6Final : MonoBehaviour
{
    /// <summary>
    /// Gates the intro and the warp burst. When it is false, nothing in this class re-enables the
    /// player controllers that Start turns off.
    /// </summary>
    public bool isLevel6;
    public bool isLevelCompleted;

    public GameObject SpookyBoss;
    public GameObject SpookyRipplePrefab;
    public GameObject Sparkyv1ProjectilePrefab;
    /// <summary>
    /// Holds only the most recently spawned projectile, because ReplicateUnits overwrites it on
    /// each spawn. The Destroy calls in SparkyAppears therefore remove only that last one.
    /// </summary>
    GameObject SparkyProjectile;
    public GameObject TargetTrackerPrefab;
    /// <summary>
    /// Projectiles still to spawn in the current ReplicateUnits burst. SpawnSparkyProjectiles sets
    /// it to 1–3, because an int Random.Range excludes its upper bound.
    /// </summary>
    int NumberToMake;

    public GameObject[] SpookyRippleSpawns;

    /// <summary>
    /// Ripples spawned so far in the current wave. TotalRipple is the wave size, 4 to 7, since the
    /// int upper bound 8 is exclusive.
    /// </summary>
    int RippleCount;
    int TotalRipple;

    public GameObject PDACanvas;

    public GameObject Player;
    public GameObject WeaponArm;
    public GameObject Weapon;
    public GameObject GunPort1;
    public GameObject GunPort2;
    public GameObject GunBeam1;
    public GameObject FaderScreen;
    public GameObject Loading;
    public GameObject TextBackground;
    public GameObject Widescreen;
    public GameObject Crosshair;
    public Text TextNotification;
    public GameObject AmbientMusic1;
    public GameObject AmbientMusic2;

    public GameObject[] WarpSpawnPoint;
    public GameObject WarpingPrefab;
    /// <summary>
    /// Counts warp effects in one TeleportSpawns burst and goes back to 0 when a burst of six
    /// completes.
    /// </summary>
    public int WarpCounter;

    public GameObject[] SpookyExplosionPoints;
    public GameObject ExplosionPrefabs;

    public GameObject MainCamera;
    public GameObject SpookyAppearCamera1;
    public GameObject SpookyAppearCamera2;
    public GameObject SpookyAppearCamera3;
    public GameObject SpookyAppearCamera4;
    public GameObject ShipCamera1;
    public GameObject ShipCamera2;
    public GameObject WeaponCamera1;
    public GameObject ShipRotator;
    public Transform Ship;

    public GameObject WeaponCube;

    public GameObject SpookyGun1;
    public GameObject SpookyGun2;
    public GameObject SpookyGun3;
    public GameObject SpookyGun4;
    public GameObject CrystalSound;

    public AudioClip AutoComputer;
    public AudioClip IntroAudio;

    // Use this for initialization
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        PlayerPrefs.SetInt("LoadLevel", 5);

        // These tag lookups replace any Inspector assignment, so the scene needs objects with
        // these tags or the GetComponent calls below throw.
        Player = GameObject.FindWithTag("Player");
        MainCamera = GameObject.FindWithTag("MainCamera");
        PDACanvas = GameObject.FindWithTag("PDACanvas");

        // Replaces the Inspector array with every object carrying this tag; RippleAppears picks
        // from it at random.
        SpookyRippleSpawns = GameObject.FindGameObjectsWithTag("SpookyRippleSpawns");

        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<FirstPersonController>().enabled = false;
        SpookyBoss.GetComponent<AutoMove>().enabled = false;

        // WaitForSeconds runs on scaled time, so the time scale must be 1 for the coroutines'
        // delays to finish; audio is unpaused so the intro clips can be heard.
        Time.timeScale = 1;
        AudioListener.pause = false;

        FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        Loading.SetActive(false);
        TextBackground.SetActive(false);
        Widescreen.SetActive(true);
        Crosshair.SetActive(false);
        TextNotification.text = string.Empty;
        // ignoreListenerPause is set while the music objects are still active, so both tracks keep
        // playing later even when AudioListener.pause is true.
        AmbientMusic1.GetComponent<AudioSource>().ignoreListenerPause = true;
        AmbientMusic2.GetComponent<AudioSource>().ignoreListenerPause = true;
        AmbientMusic1.SetActive(false);
        AmbientMusic2.SetActive(false);

        WarpCounter = 0;
        RippleCount = 0;
        TotalRipple = Random.Range(4, 8);

        isLevelCompleted = false;

        MainCamera.SetActive(true);
        SpookyAppearCamera1.SetActive(false);
        SpookyAppearCamera2.SetActive(false);
        SpookyAppearCamera3.SetActive(false);
        SpookyAppearCamera4.SetActive(false);
        ShipCamera1.SetActive(false);
        ShipCamera2.SetActive(false);
        WeaponCamera1.SetActive(false);
        ShipRotator.SetActive(false);

        WeaponArm.SetActive(false);
        Weapon.SetActive(false);
        GunPort1.SetActive(false);
        GunPort2.SetActive(false);
        GunBeam1.SetActive(false);

        SpookyGun1.SetActive(false);
        SpookyGun2.SetActive(false);
        SpookyGun3.SetActive(false);
        SpookyGun4.SetActive(false);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;

        if (isLevel6)
        {
            // The intro coroutine and the warp burst run in parallel. TeleportSpawns fires at once
            // and then every 0.2 s, so six warps appear over about one second.
            StartCoroutine(BeginScene());
            InvokeRepeating("TeleportSpawns", 0f, 0.2f);
        }
    }

    /// <summary>
    /// Each wait uses the clip's length, so IntroAudio starts only after AutoComputer ends.
    /// Movement and the PDA come back only after both clips, followed by a 3 s banner.
    /// </summary>
    IEnumerator BeginScene()
    {
        yield return new WaitForSeconds(1f);
        TextNotification.text = "Unknown Location";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(1f);
        Player.GetComponent<AudioSource>().PlayOneShot(AutoComputer);
        yield return new WaitForSeconds(AutoComputer.length);
        Player.GetComponent<AudioSource>().PlayOneShot(IntroAudio);
        yield return new WaitForSeconds(IntroAudio.length);
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);
        TextBackground.SetActive(false);
        Player.GetComponent<CharacterController>().enabled = true;
        Player.GetComponent<FirstPersonController>().enabled = true;

        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;


        yield return new WaitForSeconds(0.5f);
        TextNotification.text = "GAME SAVED";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(3f);
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);
    }

    /// <summary>
    /// Spawns one warp effect at a random point per call. After the sixth it cancels its own
    /// repeating invoke and resets the counter, so a later InvokeRepeating gives a fresh burst of
    /// six.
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

    public void BringInSparky()
    {
        StartCoroutine(SparkyAppears());
    }

    /// <summary>
    /// Fixed-time sequence: a boss entrance over four cameras, gun fire, a return of control, a
    /// weapon hand-over, the start of the ripple and projectile loops, a ship shot, and a final
    /// return of control to the player. Only the CharacterController is toggled here; the
    /// FirstPersonController stays enabled throughout.
    /// </summary>
    IEnumerator SparkyAppears()
    {
        Player.GetComponent<CharacterController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        Widescreen.SetActive(true);
        Crosshair.SetActive(false);

        MainCamera.SetActive(false);
        SpookyAppearCamera1.SetActive(true);
        SpookyAppearCamera2.SetActive(false);
        SpookyAppearCamera3.SetActive(false);
        // AutoMove runs through the first three camera shots, 2 + 7 + 7 + 9 = 25 s, and is
        // switched off before the fourth.
        SpookyBoss.GetComponent<AutoMove>().enabled = true;


        yield return new WaitForSeconds(2f);
        CrystalSound.SetActive(false);

        AmbientMusic1.SetActive(true);


        yield return new WaitForSeconds(7f);
        MainCamera.SetActive(false);
        SpookyAppearCamera1.SetActive(false);
        SpookyAppearCamera2.SetActive(true);
        SpookyAppearCamera3.SetActive(false);

        yield return new WaitForSeconds(7f);
        MainCamera.SetActive(false);
        SpookyAppearCamera1.SetActive(false);
        SpookyAppearCamera2.SetActive(false);
        SpookyAppearCamera3.SetActive(true);
        yield return new WaitForSeconds(9f);
        SpookyBoss.GetComponent<AutoMove>().enabled = false;

        MainCamera.SetActive(false);
        SpookyAppearCamera1.SetActive(false);
        SpookyAppearCamera2.SetActive(false);
        SpookyAppearCamera3.SetActive(false);
        SpookyAppearCamera4.SetActive(true);

        yield return new WaitForSeconds(4f);
        // Each gun object is activated before its EnemyAIWeapons component is told to fire.
        SpookyGun1.SetActive(true);
        SpookyGun2.SetActive(true);
        SpookyGun3.SetActive(true);
        SpookyGun1.GetComponent<EnemyAIWeapons>().FireWeapons();
        SpookyGun2.GetComponent<EnemyAIWeapons>().FireWeapons();
        SpookyGun3.GetComponent<EnemyAIWeapons>().FireWeapons();

        yield return new WaitForSeconds(2f);

        MainCamera.SetActive(true);
        SpookyAppearCamera1.SetActive(false);
        SpookyAppearCamera2.SetActive(false);
        SpookyAppearCamera3.SetActive(false);
        SpookyAppearCamera4.SetActive(false);
        Player.GetComponent<CharacterController>().enabled = true;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);

        yield return new WaitForSeconds(6f);
        TextNotification.text = "Hold on Agent, were on our way to help you.";
        TextBackground.SetActive(true);

        yield return new WaitForSeconds(6f);
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);


        yield return new WaitForSeconds(9f);
        // Weapon hand-over: WeaponCamera1 shows the cube, a warp effect spawns there, and 0.5 s
        // later the Weapon object appears, so it seems to arrive through the warp.
        Widescreen.SetActive(true);
        Crosshair.SetActive(false);
        Player.GetComponent<CharacterController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        MainCamera.SetActive(false);
        ShipCamera1.SetActive(false);
        ShipCamera2.SetActive(false);
        WeaponCamera1.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        Instantiate(WarpingPrefab, WeaponCube.transform.position, WeaponCube.transform.rotation);

        yield return new WaitForSeconds(0.5f);
        Weapon.SetActive(true);
        TextNotification.text = "Take this, it is all we can give you.";
        TextBackground.SetActive(true);

        yield return new WaitForSeconds(3.5f);
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);
        Player.GetComponent<CharacterController>().enabled = true;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        WeaponCamera1.SetActive(false);
        MainCamera.SetActive(true);

        yield return new WaitForSeconds(5f);
        // Both spawner coroutines are started once from here and then restart themselves, so they
        // keep running until the scene changes.
        StartCoroutine(RippleAppears());
        yield return new WaitForSeconds(5f);
        TextNotification.text = "She's too strong, hang on we are almost there.";
        TextBackground.SetActive(true);
        yield return new WaitForSeconds(6f);
        StartCoroutine(SpawnSparkyProjectiles());
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);
        yield return new WaitForSeconds(14f);
        // Control is taken away again 14 s after the projectile loop starts, and the last-spawned
        // projectile is removed before the ship shot.
        Player.GetComponent<CharacterController>().enabled = false;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        Widescreen.SetActive(true);
        Crosshair.SetActive(false);

        MainCamera.SetActive(false);
        ShipCamera1.SetActive(true);
        ShipCamera2.SetActive(false);
        WeaponCamera1.SetActive(false);

        if (SparkyProjectile != null)
        {
            Destroy(SparkyProjectile);
        }


        yield return new WaitForSeconds(1f);

        ShipRotator.SetActive(true);
        SpookyGun4.SetActive(true);
        SpookyGun4.GetComponent<EnemyAIWeapons>().FireWeapons();
        // Turns the LookAtTargets on the boss's child at index 2 from the player to Ship.
        // TargetPlayer is cleared as well, because Start re-reads it when it is called again at
        // the end.
        SpookyBoss.transform.GetChild(2).GetComponent<LookAtTargets>().TargetPlayer = false;
        SpookyBoss.transform.GetChild(2).GetComponent<LookAtTargets>().LookAtUnit = Ship;

        yield return new WaitForSeconds(1f);
        AmbientMusic2.SetActive(true);
        AmbientMusic1.SetActive(false);
        TextNotification.text = "KICK HER ASS!!!";
        TextBackground.SetActive(true);

        yield return new WaitForSeconds(2f);
        GunPort1.SetActive(true);
        GunPort2.SetActive(true);
        GunBeam1.SetActive(true);

        GunPort1.GetComponent<EnemyAIWeapons>().FireWeapons();
        GunPort2.GetComponent<EnemyAIWeapons>().FireWeapons();
        GunBeam1.GetComponent<EnemyAIWeapons>().FireWeapons();
        TextNotification.text = string.Empty;
        TextBackground.SetActive(false);

        yield return new WaitForSeconds(8f);

        // Removes whichever projectile spawned last during the ship shot, because the projectile
        // loop keeps running through it.
        if (SparkyProjectile != null)
        {
            Destroy(SparkyProjectile);
        }

        MainCamera.SetActive(true);
        ShipCamera1.SetActive(false);
        ShipCamera2.SetActive(false);
        WeaponCamera1.SetActive(false);
        Player.GetComponent<CharacterController>().enabled = true;
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        Widescreen.SetActive(false);
        Crosshair.SetActive(true);
        yield return new WaitForSeconds(1f);
        // LookAtTargets reads TargetPlayer only in Start, so Start is called again to find the
        // Player by tag.
        SpookyBoss.transform.GetChild(2).GetComponent<LookAtTargets>().TargetPlayer = true;
        SpookyBoss.transform.GetChild(2).GetComponent<LookAtTargets>().Start();
    }

    /// <summary>
    /// Explosions start after 0.1 s and repeat every 0.5 s with no cancel, so they continue until
    /// FinalTime loads the next scene.
    /// </summary>
    public void DeathToBoss()
    {
        StartCoroutine(FinalTime());
        InvokeRepeating("FinalExplosions", 0.1f, 0.5f);

        if(WarpCounter == 4)
        {
            WarpCounter = 0;
        }
    }

    /// <summary>
    /// Setting spatialBlend to 0 makes each explosion's audio 2D, so it plays at full volume no
    /// matter how far the point is from the listener.
    /// </summary>
    void FinalExplosions()
    {
        GameObject ExplosionPoint = SpookyExplosionPoints[Random.Range(0, SpookyExplosionPoints.Length)];
        GameObject Explosions = Instantiate(ExplosionPrefabs, ExplosionPoint.transform.position, ExplosionPoint.transform.rotation);
        Explosions.GetComponent<AudioSource>().spatialBlend = 0f;
    }

    /// <summary>
    /// Cancels the "AutoWeapons" invokes on guns 1–3 to stop their fire. After 3 s it fades to
    /// black during a warp burst, and 1.5 s later shows Loading and loads FinalScene; the PDA is
    /// re-enabled just before.
    /// </summary>
    IEnumerator FinalTime()
    {
        PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
        SpookyGun1.GetComponent<EnemyAIWeapons>().CancelInvoke("AutoWeapons");
        SpookyGun2.GetComponent<EnemyAIWeapons>().CancelInvoke("AutoWeapons");
        SpookyGun3.GetComponent<EnemyAIWeapons>().CancelInvoke("AutoWeapons");
        yield return new WaitForSeconds(3f);
        FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
        FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
        FaderScreen.GetComponent<FaderScreen>().StartingDelay();
        InvokeRepeating("TeleportSpawns", 0f, 0.2f);

        yield return new WaitForSeconds(1.5f);
        PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
        Loading.SetActive(true);
        SceneManager.LoadScene("FinalScene");
    }

    /// <summary>
    /// Each call spawns one ripple, waits 0.3 s and starts a new instance of itself rather than
    /// looping. With TotalRipple 5, ripples appear at 0, 0.3, 0.6, 0.9 and 1.2 s; the next call
    /// sees 5 == 5, resets the count, picks a new size and waits 20–29 s before the next wave.
    /// </summary>
    IEnumerator RippleAppears()
    {
        if (RippleCount < TotalRipple)
        {
            RippleCount++;

            int index = Random.Range(0, SpookyRippleSpawns.Length);
            GameObject SpawnPointChosen = SpookyRippleSpawns[index];

            GameObject SpawnRippleUnit = Instantiate(SpookyRipplePrefab, SpawnPointChosen.transform.position, SpawnPointChosen.transform.rotation);

            // A pitch from 0.9 to 1.1 makes overlapping ripple sounds differ.
            SpawnRippleUnit.GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);

            yield return new WaitForSeconds(0.3f);
            StartCoroutine(RippleAppears());
        }
        else if (RippleCount == TotalRipple)
        {
            RippleCount = 0;
            TotalRipple = Random.Range(4, 8);
            yield return new WaitForSeconds(Random.Range(20, 30));
            StartCoroutine(RippleAppears());
        }
    }

    /// <summary>
    /// Every 15–19 s it picks a new count and starts ReplicateUnits every 0.3 s, restarting itself
    /// indefinitely.
    /// </summary>
    IEnumerator SpawnSparkyProjectiles()
    {
        NumberToMake = Random.Range(1, 4);
        InvokeRepeating("ReplicateUnits", 0.1f, 0.3f);
        yield return new WaitForSeconds(Random.Range(15, 20));
        StartCoroutine(SpawnSparkyProjectiles());
    }

    /// <summary>
    /// With NumberToMake at 2, projectiles spawn at 0.1 and 0.4 s, and the call at 0.7 s finds zero
    /// and cancels the invoke.
    /// </summary>
    void ReplicateUnits()
    {
        if (NumberToMake != 0)
        {
            NumberToMake = NumberToMake - 1;

            GameObject ExplosionPoint = SpookyExplosionPoints[Random.Range(0, SpookyExplosionPoints.Length)];
            SparkyProjectile = Instantiate(Sparkyv1ProjectilePrefab, ExplosionPoint.transform.position, ExplosionPoint.transform.rotation);
            GameObject Child = Instantiate(TargetTrackerPrefab, SparkyProjectile.transform.position, SparkyProjectile.transform.rotation);

            // The scale is set before parenting. Assigning transform.parent keeps world scale, so
            // the tracker stays at 0.5 in world size whatever the projectile's scale, and it then
            // moves with the projectile.
            Child.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            Child.transform.parent = SparkyProjectile.transform;
        }
        else if (NumberToMake <= 0)
        {
            CancelInvoke("ReplicateUnits");
        }
    }

}
