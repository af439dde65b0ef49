/*
 * Fills a Text label 0.5 s after start with one of three things: the OS user name marked as the
 * player, a fixed label, or a random entry from NameToUse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LockerRandomNames : MonoBehaviour
{
    public Text NameText;
    public string[] NameToUse;
    public string TheName;
    int NameFromList;
    public bool isComputerName;
    public bool isFellowPlayer;

    // Use this for initialization
    void Start()
    {
        // Environment.UserName returns the account name of the logged-in user on this machine.
        TheName = System.Environment.UserName;
        StartCoroutine(TempChoose());
    }

    IEnumerator TempChoose()
    {
        yield return new WaitForSeconds(0.5f);

        if (isFellowPlayer)
        {
            NameText.text = "FellowPlayer";
        }

        // This check runs after the fellow-player check, so when both flags are set the user-name
        // text overwrites "FellowPlayer".
        if (isComputerName)
        {
            NameText.text = "" + TheName + " - (YOU)";
        }

        else if(!isFellowPlayer && !isComputerName)
        {
            NameText.text = NameToUse[Random.Range(0, NameToUse.Length)];
        }
    }
}
