/*
 * Controls a dial device and gate. An instance flagged isShield animates four shield pieces, and
 * the gate instance runs a seven-stage dial sequence when the code stored on the
 * StargateController-tagged object equals GateAddress. Instances cooperate through tag lookups:
 * CodeEntered lives on the controller unit, the LockerTimer durations on the StargateWarp object
 * and DisableEffect on the StargateShield object. A successful dial lights each lock in turn and
 * opens the water effect, then closes it 55 seconds later unless ActivateGate shuts it first.
 * GateDialing blocks new gate commands while a dial is in progress.
 */
using UnityEngine;
using System.Collections;

public class StargateController : MonoBehaviour {

    public string CodeEntered;
    public string GateAddress;

    public bool isWarper;
    public bool isShield;

    public bool DisableEffect;

    /// <summary>
    /// Guards the CrushingScene call so it fires at most once per component lifetime; only Start
    /// resets it.
    /// </summary>
    bool showSCPOnce;

    public bool GateActive;
    public bool IsOpenShield;
    public bool OperateShield;
    public bool GateDialing;

    public GameObject Player;
    public GameObject GameMechanic;
    public GameObject StargateControllerUnit;
    public GameObject[] StargateButtons;
    public GameObject Stargate;
    public GameObject SymbolGrid;
    public GameObject StargateWarp;
    public GameObject StargateShield;
    public GameObject StargateEffectPrefab;

    public GameObject StargateWaterEffect;

    public GameObject ShieldBottom;
    public GameObject ShieldLeft;
    public GameObject ShieldTop;
    public GameObject ShieldRight;

    public AudioClip StargateButtonClick;
    public AudioClip StargateDialFailed;
    public AudioClip StargateRotate;
    public AudioClip StargateEncoded;
    public AudioClip StargateLocked;
    public AudioClip StargateClosing;
    public AudioClip StargateOpen;
    public AudioClip ShieldClosing;

    /// <summary>
    /// Seconds the symbol grid spins before each of the seven locks. The dial sequence reads these
    /// from the StargateWarp object's component, not from this one.
    /// </summary>
    public float LockerTimer1;
    public float LockerTimer2;
    public float LockerTimer3;
    public float LockerTimer4;
    public float LockerTimer5;
    public float LockerTimer6;
    public float LockerTimer7;

    /// <summary>
    /// ActivateGatePattern indexes both arrays 0 through 6, so each needs at least seven entries.
    /// </summary>
    public GameObject[] Locks;
    public GameObject[] Braces;
    public Material LockGlowOrange;
    public Material LockGlowLightBlue;

    public bool IsLevel4;

	// Use this for initialization
	void Start () {

        // Later methods use these lookups, so each tagged object must exist in the scene when
        // Start runs.
        StargateControllerUnit = GameObject.FindWithTag("StargateController");
        SymbolGrid = GameObject.FindWithTag("SymbolGrid");
        Player = GameObject.FindWithTag("Player");
        StargateWarp = GameObject.FindWithTag("StargateWarp");
        StargateShield = GameObject.FindWithTag("StargateShield");
        GameMechanic = GameObject.FindWithTag("GameMechanic");

        StargateWaterEffect.SetActive(false);

        foreach (GameObject StargateButton in StargateButtons)
        {
            StargateButton.GetComponent<Collider>().enabled = true;
        }

        foreach (GameObject Lock in Locks)
        {
            Lock.GetComponent<Renderer>().material = LockGlowOrange;
        }

        foreach (GameObject Brace in Braces)
        {
            Brace.GetComponent<Renderer>().material = LockGlowOrange;
        }

        // Leaves the symbol grid stopped and level, so the first dial starts from angle zero.
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = 36.92f;
        SymbolGrid.transform.eulerAngles = new Vector3(0, 0, 0);
        OperateShield = false;
        // IsOpenShield true means the next shield animation grows the pieces from 0.03 toward 1.
        IsOpenShield = true;
        GateActive = false;
        GateDialing = false;
        DisableEffect = false;
        showSCPOnce = false;
        // Clears the shared code held by the controller unit, which may be a different instance.
        StargateControllerUnit.GetComponent<StargateController>().CodeEntered = null;

        if (isShield)
        {
            // 0.03 is the collapsed scale that Update grows from and shrinks back to.
            ShieldBottom.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
            ShieldTop.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
            ShieldLeft.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
            ShieldRight.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
        }
	}

    public void Update()
    {
        // Scales change by 0.01 per frame, not per second, so speed depends on frame rate: 0.03 to
        // 1 takes about 97 frames.
        if (OperateShield)
        {
            if (IsOpenShield)
            {
                // Raised as soon as the shield starts growing. ActivateGatePattern checks this
                // flag on the StargateShield object before spawning the effect prefab.
                StargateShield.GetComponent<StargateController>().DisableEffect = true;
                ShieldBottom.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                ShieldTop.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                ShieldLeft.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                ShieldRight.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                Vector3 ShieldLevel = ShieldBottom.transform.localScale;

                if (ShieldLevel.y >= 1f)
                {
                    OperateShield = false;
                    IsOpenShield = false;
                    // Snaps to exact values to remove the last step's overshoot, then re-enables
                    // the collider that ActivateShield turned off.
                    ShieldBottom.transform.localScale = new Vector3(1, 1, 1);
                    ShieldTop.transform.localScale = new Vector3(1, 1, 1);
                    ShieldLeft.transform.localScale = new Vector3(1, 1, 1);
                    ShieldRight.transform.localScale = new Vector3(1, 1, 1);
                    gameObject.GetComponent<Collider>().enabled = true;
                }
            }

            else if (!IsOpenShield)
            {
                // Lowered as the shield starts shrinking, so the effect can spawn again.
                StargateShield.GetComponent<StargateController>().DisableEffect = false;
                ShieldBottom.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                ShieldTop.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                ShieldLeft.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                ShieldRight.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);

                if (ShieldBottom.transform.localScale.y <= 0.03f)
                {
                    OperateShield = false;
                    IsOpenShield = true;
                    ShieldBottom.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
                    ShieldTop.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
                    ShieldLeft.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
                    ShieldRight.transform.localScale = new Vector3(0.03f, 0.03f, 0.03f);
                    gameObject.GetComponent<Collider>().enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Ignored while a grow or shrink is in progress; Update takes the direction from IsOpenShield.
    /// </summary>
    public void ActivateShield()
    {
        if (isShield && !OperateShield)
        {
            OperateShield = true;
            gameObject.GetComponent<Collider>().enabled = false;
            Stargate.GetComponent<AudioSource>().PlayOneShot(ShieldClosing);
        }
    }

    public void ActivateGate()
    {
        // Three cases: an idle gate with a matching code starts dialing, an open gate not mid-dial
        // is shut, and a dial in progress skips both branches.
        if (!gameObject.GetComponent<StargateController>().GateActive && !GateDialing)
        {
            // Compares against the code stored on the controller unit, not against this instance's
            // own CodeEntered.
            if (StargateControllerUnit.GetComponent<StargateController>().CodeEntered == GateAddress)
            {
                // The code is consumed on use, so dialing again needs the code entered again.
                StargateControllerUnit.GetComponent<StargateController>().CodeEntered = null;
                gameObject.GetComponent<Collider>().enabled = false;
                gameObject.GetComponent<StargateController>().GateActive = true;
                GateDialing = true;
                StartCoroutine(ActivateGatePattern());
            }
        }
        else if (gameObject.GetComponent<StargateController>().GateActive && !GateDialing)
        {
            // Also stops a running ActivateGatePattern, which cancels its 55-second auto-close
            // before the shutdown sequence starts.
            StopAllCoroutines();
            StartCoroutine(DeActivateGatePattern());
        } 

        // Runs regardless of the branches above whenever the shared code differs from GateAddress
        // at this point. That includes right after the match branch set it to null. It clears the
        // code and restores every button's material and collider.
        if (StargateControllerUnit.GetComponent<StargateController>().CodeEntered != GateAddress)
        {
            StargateControllerUnit.GetComponent<StargateController>().CodeEntered = null;
            gameObject.GetComponent<Collider>().enabled = true;

            foreach(GameObject StargateButton in StargateButtons)
            {
                StargateButton.GetComponent<Renderer>().material = StargateButton.GetComponent<StargateButton>().StargateControllerNormal;
                StargateButton.GetComponent<Collider>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Shutdown sequence: locks and braces return to orange at once, the water effect goes off 1.6
    /// s later, and this object's collider comes back after another second, 2.6 s in total.
    /// </summary>
    IEnumerator DeActivateGatePattern()
    {
        foreach (GameObject Lock in Locks)
        {
            Lock.GetComponent<Renderer>().material = LockGlowOrange;
        }
        foreach (GameObject Brace in Braces)
        {
            Brace.GetComponent<Renderer>().material = LockGlowOrange;
        }
        gameObject.GetComponent<StargateController>().GateActive = false;
        Stargate.GetComponent<AudioSource>().Stop();
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateClosing);
        yield return new WaitForSeconds(1.6f);
        StargateWaterEffect.SetActive(false);
        yield return new WaitForSeconds(1);
        gameObject.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Seven stages alternate the grid's spin direction. Each stage spins for its LockerTimer,
    /// stops, waits 0.3 s, lights lock and brace i light blue and pauses 1 s. The fixed waits add
    /// 0.1 + 7 × 1.3 + 1 + 1.5 + 1 = 12.7 s, so with every timer at 2 s the gate opens after 26.7
    /// s.
    /// </summary>
    IEnumerator ActivateGatePattern()
    {
        // Buttons go back to their normal material; their colliders are not changed here.
        foreach (GameObject StargateButton in StargateButtons)
        {
            StargateButton.GetComponent<Renderer>().material = StargateButton.GetComponent<StargateButton>().StargateControllerNormal;
        }

        yield return new WaitForSeconds(0.1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = 36.92f;
        // The timer value is read from the StargateWarp object at the moment of the wait.
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer1);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[0].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[0].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        // The sign flips each stage, which reverses the spin direction.
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = -36.92f;
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer2);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[1].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[1].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = 36.92f;
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer3);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[2].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[2].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = -36.92f;
        // Fires during the fourth spin, at most once per component lifetime, even if the gate is
        // dialed again.
        if (!showSCPOnce)
        {
            showSCPOnce = true;
            GameMechanic.GetComponent<Level4Pyramid>().CrushingScene();
        }

        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer4);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[3].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[3].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = 36.92f;
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer5);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[4].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[4].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = -36.92f;
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer6);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[5].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[5].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateRotate);
        SymbolGrid.GetComponent<AutoMove>().isRotating = true;
        SymbolGrid.GetComponent<AutoMove>().RotZAxis = 36.92f;
        yield return new WaitForSeconds(StargateWarp.GetComponent<StargateController>().LockerTimer7);
        SymbolGrid.GetComponent<AutoMove>().isRotating = false;
        Stargate.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.3f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateLocked);
        Locks[6].GetComponent<Renderer>().material = LockGlowLightBlue;
        Braces[6].GetComponent<Renderer>().material = LockGlowLightBlue;
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateEncoded);
        yield return new WaitForSeconds(1f);
        // Skipped while the shield object's DisableEffect is set. Update raises that flag when the
        // shield starts growing and keeps it raised until the shield shrinks.
        if (!StargateShield.GetComponent<StargateController>().DisableEffect)
        {
            Instantiate(StargateEffectPrefab, SymbolGrid.transform.position, SymbolGrid.transform.rotation);
        }
        yield return new WaitForSeconds(1.5f);
        // Levels the symbol grid before the water effect shows, so the next dial starts from zero.
        SymbolGrid.transform.eulerAngles = new Vector3(0, 0, 0);
        StargateWaterEffect.SetActive(true);
        yield return new WaitForSeconds(1f);
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateOpen);
        // From here ActivateGate can shut the gate, since GateDialing is cleared and GateActive
        // stays true.
        gameObject.GetComponent<Collider>().enabled = true;
        GateDialing = false;
        // Auto-close after 55 s. It repeats the steps of DeActivateGatePattern, except that the
        // collider is not re-enabled at the end.
        yield return new WaitForSeconds(55);
        foreach (GameObject Lock in Locks)
        {
            Lock.GetComponent<Renderer>().material = LockGlowOrange;
        }
        foreach (GameObject Brace in Braces)
        {
            Brace.GetComponent<Renderer>().material = LockGlowOrange;
        }
        gameObject.GetComponent<StargateController>().GateActive = false;
        Stargate.GetComponent<AudioSource>().Stop();
        Stargate.GetComponent<AudioSource>().PlayOneShot(StargateClosing);
        yield return new WaitForSeconds(1.6f);
        StargateWaterEffect.SetActive(false);
    }
}
