using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Boss health with a bar, half-second regeneration and damage-stage textures.
/// </summary>
public class EnemyHealth : MonoBehaviour {
    public float max_Health;
    public float cur_Health;
    public GameObject EnemyHealthBar;
    public GameObject GameMechanic;
    public Texture[] OtherTextures;
    public Material MaterialToChange;
    public bool isMultipleTextureUse;
    // Use this for initialization
    void Start () {
        // Overrides any Inspector value; regeneration stops at this cap.
        max_Health = 2000f;
        GameMechanic = GameObject.FindWithTag("GameMechanic");
        cur_Health = max_Health;
        InvokeRepeating("HealthUpdate", 1f, 0.5f);
        if (isMultipleTextureUse == false)
        {
            // Cleared so single-texture enemies never index the texture array.
            MaterialToChange = null;
            OtherTextures = null;
        }
        else if(isMultipleTextureUse == true)
        {
            // Multi-texture use needs at least 5 textures, indices 0 to 4.
            MaterialToChange.mainTexture = OtherTextures[0];
        }
	}
    public void TakenDamage()
    {//Takes 1 value off the health points system.
        if (cur_Health > 0)
        {
            // Each hit removes 1 point, e.g. 1500 left gives a bar of 0.75.
            cur_Health = cur_Health - 1;
            float Calculate = cur_Health / max_Health;
            SetHealthBar(Calculate);
        }
    }
    void HealthUpdate()
    {//Regeneration, goes every half a second.
        if (cur_Health < max_Health && cur_Health > 0)
        {
            // Regenerates 2 points per second, so steady damage must exceed that to make progress.
            cur_Health = cur_Health + 1;
            float Calculate = cur_Health / max_Health;
            SetHealthBar(Calculate);
        }
        else if(cur_Health <= 0)
        {//Calls the script when health points of boss is 0, to proceed to the cockpit sequence.
            // Runs every half second while health is 0 or less, so DeathToBoss is called
            // repeatedly.
            GameMechanic.GetComponent<Level6Final>().DeathToBoss();
        }

        //checks which slot is the boss in when boss is damaged.
        if (isMultipleTextureUse == true)
        {
            UpdateConditionOfEnemy();
        }
    }
    public void SetHealthBar(float myHealth)
    {//Updating the localscale value based on calculations between 0.0-1.0.
        EnemyHealthBar.transform.localScale = new Vector3(myHealth, EnemyHealthBar.transform.localScale.y, EnemyHealthBar.transform.localScale.z);
    }//Updates the condition of enemy based on how much damage does it take.
    public void UpdateConditionOfEnemy()
    {//Will run a full check on which slot is the textures at.
        // The stage is read from the bar's x scale, so it must only be set through SetHealthBar.
        Vector3 UpperLimit = EnemyHealthBar.transform.localScale;
        if(UpperLimit.x > 0.8f)
        {
            MaterialToChange.mainTexture = OtherTextures[0];
        }
        Vector3 UpperLimit2 = EnemyHealthBar.transform.localScale;//Unity does not support alt operators on Vector3, so we will initialize new values,
        Vector3 LowerLimit2 = EnemyHealthBar.transform.localScale;//to accomodate the checking process.
        if (UpperLimit2.x > 0.6f)
        {
            LowerLimit2 = EnemyHealthBar.transform.localScale;
            // Exact values 0.8, 0.6, 0.4 and 0.2 match no band, so the texture stays as it was.
            if (LowerLimit2.x < 0.8f)
            {
                MaterialToChange.mainTexture = OtherTextures[1];
            }
        }
        Vector3 UpperLimit3 = EnemyHealthBar.transform.localScale;
        Vector3 LowerLimit3 = EnemyHealthBar.transform.localScale;
        if (UpperLimit3.x > 0.4f)
        {
            LowerLimit3 = EnemyHealthBar.transform.localScale;
            if (LowerLimit3.x < 0.6f)
            {
                MaterialToChange.mainTexture = OtherTextures[2];
            }
        }
        Vector3 UpperLimit4 = EnemyHealthBar.transform.localScale;
        if(UpperLimit4.x > 0.2f)
        {
            Vector3 LowerLimit4 = EnemyHealthBar.transform.localScale;
            if (LowerLimit4.x < 0.4f)
            {
                MaterialToChange.mainTexture = OtherTextures[3];
            }
        }
        if(EnemyHealthBar.transform.localScale.x < 0.2f)//This is the last check.
        {//Based on last slot check, Boss Textures are mostly metal textures and eventually begin to break apart, showing
         //circuits, colors, and signs to symbolizing the boss close to death.
            MaterialToChange.mainTexture = OtherTextures[4];
        }
    }
}
