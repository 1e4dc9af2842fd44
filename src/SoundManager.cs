/*
 * Plays the game's UI and gameplay sound effects through one AudioSource, each as a one-shot and
 * only while enable is true. SwitchEnable flips that flag, saves it in the player data and updates
 * the sound button's icon to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Starts false, so every Play method stays silent until the flag is set.
	/// </summary>
	public bool enable = false;

	public Button soundButton;
	public Sprite sound;
	public Sprite noSound;
	
	public AudioSource source;

	public AudioClip uiClic;
	public AudioClip collectCoin;
	public AudioClip onLanding;
	public AudioClip onJump;

	public void PlaySoundUI()
	{
		if (enable)
		{
			source.PlayOneShot(uiClic);
		}
	}

	public void PlayOnLanding()
	{
		if (enable)
		{
			source.PlayOneShot(onLanding);
		}
	}

	public void PlayCollectCoin()
	{
		if (enable)
		{
			source.PlayOneShot(collectCoin);
		}
	}

	public void PlayOnJump()
	{
		if (enable)
		{
			source.PlayOneShot(onJump);
		}
	}

	public void SwitchEnable()
	{
		enable = !enable;

        // Saved immediately so the setting survives a restart.
        SaveLoad.data.soundEnable = enable;
        SaveLoad.Save();

		UpdateSkin();
	}

	public void UpdateSkin()
	{
		if (enable)
			soundButton.GetComponent<Image>().sprite = sound;
		else
			soundButton.GetComponent<Image>().sprite = noSound;
	}
}
