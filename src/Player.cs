/*
 * Controls the player piece that hops between circles. While stuck to a circle it faces away from
 * the circle's centre, and a tap launches it in that direction. While airborne it gets one extra
 * tap per landing, a diagonal jump whose side depends on which half of the screen was touched.
 * Touching a trigger tagged Circle parents the player to that circle and makes its body kinematic;
 * touching a Coin adds money and plays the coin's particles. The sprite switches between the
 * skin's splash while stuck and its normal sprite in flight, and the coroutine field holds the
 * single trail animation currently running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour 
{
	[HideInInspector]
	public bool isStick;

	[HideInInspector]
	public GameManager gameManager;

	public float jumpForce = 80f;

    /// <summary>
    /// Granted on each landing and spent by the mid-air jump, so there is at most one extra jump
    /// per flight.
    /// </summary>
    private bool hasSecondJump;
	private bool canStick = true;

    private AnimationCurve nothing;
    private AnimationCurve trail;
    private Coroutine coroutine;
    private Vector3 startingScale;

    // Use this for initialization
    void Start () 
	{
        // Records the world-space scale at start; PlayStickEffect uses it as the rest size.
        startingScale = transform.lossyScale;

        trail = new AnimationCurve();
        trail.AddKey(0, 1);
        trail.AddKey(0.24f, 0);

        nothing = new AnimationCurve();
        nothing.AddKey(0, 0);
	}

	// Update is called once per frame
	void Update () 
	{
		// Input is ignored outside the Loop state.
		if (gameManager._gameState != GameManager.GameState.Loop)
			return;
        
		// The mid-air jump also waits for tutorialPlayed. TutorialManager sets that flag when it
		// freezes time, and setting timeScale back to 1 here resumes the game after that pause.
		if (Input.GetMouseButtonDown(0) && !isStick && hasSecondJump && SaveLoad.data.tutorialPlayed)
		{
            Time.timeScale = 1;
            hasSecondJump = false;
			// The tap position is taken as a percentage of screen width. A tap at x=300 on a
			// 1080-wide screen gives about 27.8, which is below 50, so the jump goes left.
			float xPosition = 100 * Input.mousePosition.x / Screen.width;

			// Velocity is cleared so the impulse sets the new direction instead of adding to the
			// current fall.
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;

			if (xPosition < 50)
			{
				// (0.71, 0.71) is close to a unit vector at 45 degrees, so the impulse strength
				// stays close to jumpForce.
				GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.71f, 0.71f) * jumpForce, ForceMode2D.Impulse);
				transform.eulerAngles = new Vector3(0, 0, 45);
			}
			else
			{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(0.71f, 0.71f) * jumpForce, ForceMode2D.Impulse);
				transform.eulerAngles = new Vector3(0, 0, -45);
			}
			gameManager.GetComponent<SoundManager>().PlayOnJump();
            gameManager.HideTutorialArrow();
        }

		if (isStick)
		{
			// Recomputed every frame so the player keeps facing outward as the parent circle moves
			// or turns.
			transform.up = transform.position - transform.parent.position;
			Debug.DrawRay(transform.position, transform.up);

			if (Input.GetMouseButtonDown(0))
			{
				gameManager.GetComponent<SoundManager>().PlayOnJump();

				transform.parent = null;
				transform.position += transform.up * 0.05f;
				GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
				GetComponent<Rigidbody2D>().AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
				// Integer Random.Range excludes its upper bound, so it yields -1 or 0. Mathf.Sign
				// returns 1 for 0, so the spin is 360 to 719 degrees per second in a randomly
				// chosen direction.
				GetComponent<Rigidbody2D>().angularVelocity = Random.Range(360, 720) * Mathf.Sign(Random.Range(-1, 1));
				isStick = false;
				GetComponent<SpriteRenderer>().sprite = IDToSkin.IDToSprite(SaveLoad.data.currentSkinID);

                // Any running trail animation is stopped first so only one coroutine edits the
                // width curve.
                if (coroutine != null)
                    StopCoroutine(coroutine);
                coroutine = StartCoroutine(DeployTrail(Time.time));
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.collider.tag != "Circle")
			return;
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		switch (collision.tag)
		{
			case "Coin":
				gameManager.GetComponent<SoundManager>().PlayCollectCoin();
                SaveLoad.data.money += 1;
                // The particle is detached before the coin is destroyed so it can finish playing.
                // It is then destroyed after its duration plus its constant start lifetime, for
                // example 1 + 0.5 = 1.5 seconds. The added money stays in memory until
                // SaveLoad.Save runs.
                ParticleSystem particle = collision.gameObject.GetComponentInChildren<ParticleSystem>();
                particle.transform.SetParent(null);
                particle.Play();
                float duration =  particle.main.duration + particle.main.startLifetime.constant;
                Destroy(particle.gameObject, duration);
                Destroy(collision.gameObject);

                break;
			case "Circle":
                if(coroutine != null)
                StopCoroutine(coroutine);
                coroutine = StartCoroutine(RetractTrail(Time.time));
                gameManager.GetComponent<SoundManager>().PlayOnLanding();

                // Kinematic mode and zero velocity stop gravity and motion so the player rides the
                // circle as its child.
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
				GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				transform.parent = collision.gameObject.transform;
				isStick = true;
				hasSecondJump = true;

				GetComponent<SpriteRenderer>().sprite = IDToSkin.IDToSplash(SaveLoad.data.currentSkinID);

				// Places the player on the circle's rim, taking half the circle's local x scale as
				// its radius and adding 0.225. A circle with scale 2 puts the player 1.225 units
				// from its centre, along the direction from the centre to the point of contact.
				float distance = 0.225f + transform.parent.localScale.x/2;        
				transform.up = transform.position - transform.parent.position;
                transform.position = transform.up * distance + transform.parent.position;

                break;
		}
	}

    /// <summary>
    /// Grows the trail in 0.03-second steps: the width curve runs from deltaTime/0.27 at its head
    /// down to 0 at time deltaTime. Started with the current Time.time, deltaTime begins at 0, so
    /// after the first step the head width is about 0.11, and it reaches 1 at 0.27.
    /// </summary>
    IEnumerator DeployTrail(float time)
    {
        float deltaTime = Time.time - time;

        while (true)
        {
            deltaTime += 0.03f;
            Debug.Log("deltaTime -> " + deltaTime + " >= 0.27f");

            if (deltaTime >= 0.27f)
            {
                Debug.Log("Il sera temps d'arrêter");
                if (coroutine != null)
                    StopCoroutine(coroutine);
                yield return null;
            }
            
            trail = new AnimationCurve();
            trail.AddKey(0, deltaTime / 0.27f);
            trail.AddKey(deltaTime, 0);
            GetComponent<TrailRenderer>().widthCurve = trail;

            yield return new WaitForSeconds(0.03f);
        }
    }
    
    /// <summary>
    /// Mirrors DeployTrail: the head width and the curve's end point both shrink as 1 -
    /// deltaTime/0.27. This gives about 0.89 after the first step and 0 at 0.27.
    /// </summary>
    IEnumerator RetractTrail(float time)
    {
        float deltaTime = Time.time - time;

        while (true)
        {
            deltaTime += 0.03f;
            Debug.Log("deltaTime -> " + deltaTime + " >= 0.27f");

            if (deltaTime >= 0.27f)
            {
                Debug.Log("Il sera temps d'arrêter");
                if (coroutine != null)
                    StopCoroutine(coroutine);
                yield return null;
            }

            trail = new AnimationCurve();
            trail.AddKey(0, 1-deltaTime / 0.27f);
            trail.AddKey(1-deltaTime / 0.27f, 0);
            GetComponent<TrailRenderer>().widthCurve = trail;

            yield return new WaitForSeconds(0.03f);
        }
    }
    
	/// <summary>
	/// Runs a squash-and-stretch animation from the scale recorded in Start. x grows at 1.5 per
	/// second, and y shrinks at that rate times max.y/max.x. With a starting scale of 1, max is
	/// (2.3, 0.4) and y shrinks at about 0.26 per second. Once x passes 2.3 or y drops below 0.4,
	/// the scale resets and the splash sprite is shown.
	/// </summary>
	IEnumerator PlayStickEffect()
	{
		bool keepLooping = true;
		float offset = Time.time;

		while (keepLooping)
		{
            Vector3 max = new Vector2(2.3f, 0.4f) * startingScale.x;

			Vector3 scale = transform.localScale;
            float coefX = 1.5f;
            float coefY = max.y * coefX / max.x;
			scale.x = coefX * (Time.time - offset) + startingScale.x;
			scale.y = -coefY * (Time.time - offset) + startingScale.y;
			transform.localScale = scale;
			
			if (transform.localScale.x > max.x || transform.localScale.y < max.y)
			{
				transform.localScale = startingScale;

                GetComponent<SpriteRenderer>().sprite = IDToSkin.IDToSplash(SaveLoad.data.currentSkinID);
			}

			yield return new WaitForSeconds(0.01f);
		}
	}
}
