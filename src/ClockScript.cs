/*
 * Advances a clock at speedForClock times real time and shows it as hours and two-digit minutes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClockScript : MonoBehaviour
{
	public Text gameTimerText;
	public float gameTimer;
	public float speedForClock;
	public int seconds;
    public int minutes;
    public int hours;
    void Update () 
	{
		gameTimer += Time.deltaTime*speedForClock;
        seconds = (int)(gameTimer % 60);
        minutes = (int)(gameTimer / 60) % 60;
        hours = (int)(gameTimer / 3600) % 24;
        // For example, gameTimer 3725 gives 1 hour and 2 minutes, shown as "1:02".
        string time = string.Format("{0:0}:{1:00}", hours, minutes);
        gameTimerText.text = time;
    }
}
