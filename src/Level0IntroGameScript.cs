/*
 * Plays the intro. Start hides and locks the cursor, shows the planet objects and runs two
 * coroutines side by side. Introductions plays IntroPlay, shows the black canvas, then loads the
 * PlanetOrbit scene. PlanetRemoval hides four planets at 15 seconds and Saturn 30 seconds after
 * that, on its own fixed clock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level0IntroGameScript : MonoBehaviour
{
    public GameObject Sun;
    public GameObject Earth;
    public GameObject Moon;
    public GameObject Jupitor;
    public GameObject Saturn;
    public GameObject Sakuranbo;
    public GameObject CanvasBlack;
    public GameObject LoadingScreen;
    public AudioClip IntroPlay;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Sun.SetActive(true);
        Earth.SetActive(true);
        Moon.SetActive(true);
        Jupitor.SetActive(true);
        Saturn.SetActive(true);
        CanvasBlack.SetActive(false);
        LoadingScreen.SetActive(false);
        StartCoroutine(Introductions());
        StartCoroutine(PlanetRemoval());
    }

    IEnumerator Introductions()
    {
        this.GetComponent<AudioSource>().PlayOneShot(IntroPlay);
        // Blacks out 1.5 s before the clip ends and loads 2 s later. For example, a 60 s clip
        // blacks out at 58.5 s and loads at 60.5 s. A clip under 1.5 s gives a negative wait,
        // which resumes on the next frame.
        yield return new WaitForSeconds(IntroPlay.length - 1.5f);
        CanvasBlack.SetActive(true);
        yield return new WaitForSeconds(2f);
        LoadingScreen.SetActive(true);
        SceneManager.LoadScene("PlanetOrbit");
    }

    IEnumerator PlanetRemoval()
    {
        // These times don't depend on IntroPlay's length, so a short clip can load the next scene
        // before either removal runs.
        yield return new WaitForSeconds(15f);
        Sun.SetActive(false);
        Earth.SetActive(false);
        Moon.SetActive(false);
        Jupitor.SetActive(false);
        yield return new WaitForSeconds(30f);
        Saturn.SetActive(false);
    }
}
