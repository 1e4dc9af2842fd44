/*
 * Runs the first-time tutorial. It measures how long the player has been airborne and, after half
 * a second in the air outside the Death state, freezes time and shows GameManager's tutorial
 * arrow. It runs once per save because the coroutine sets tutorialPlayed and saves. That same flag
 * enables the mid-air jump in Player, which unfreezes time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
    [HideInInspector]
    public bool coroutineStarted;

    private float timeInAir;
    private float timeBeforeTutorial = 0.5f;

    float start = 0;
    
	void Start ()
    {
        start = Time.realtimeSinceStartup;
    }

	void Update ()
    {
        if (coroutineStarted || SaveLoad.data.tutorialPlayed)
        { return; }

        Player player = GetComponent<GameManager>().player;

        if (player == null || player.isStick)
        {
            // Any landing resets the count, so the half second must come from one continuous
            // flight.
            timeInAir = 0;
            return;
        }

        timeInAir += Time.deltaTime;

        if (timeInAir >= timeBeforeTutorial && GetComponent<GameManager>()._gameState != GameManager.GameState.Death)
        {
            StartCoroutine(PlayTutorial());
        }
    }

    IEnumerator PlayTutorial()
    {
        coroutineStarted = true;

        // timeScale 0 freezes the scene, and Player sets it back to 1 on the next mid-air tap.
        Time.timeScale = 0;

        GetComponent<GameManager>().DisplayTutorialArrow();

        start = Time.realtimeSinceStartup;

        Debug.Log(Time.realtimeSinceStartup + " < " + (start + 2));

        // The deadline uses realtimeSinceStartup, which keeps advancing while timeScale is 0. The
        // condition holds on the first check, so the flag is saved at once and the coroutine ends.
        while (Time.realtimeSinceStartup < start + 2)
        {
            Debug.Log("C'est bon ça passe!");
            SaveLoad.data.tutorialPlayed = true;
            SaveLoad.Save();
            yield break;
        }  
    }
}
