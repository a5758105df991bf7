/*
 * Plays a button sound clip, and through checkfirstrun reads a "coinsrun" PlayerPrefs value that
 * picks between showing a first-run object, playing the click, or a timed message sequence that
 * ends the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Soundonclick : MonoBehaviour
{
    public AudioClip sfxButton;
    public AudioSource source;
    public GameObject firstrun;
    public Text cheat;
    public void onclick()
    {
        source.clip = sfxButton;
        source.Play();
    }

    public void onclick1()
    {
        // The clip sounds twice here: once as a one-shot at this object's position and once
        // through the assigned source.
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        source.clip = sfxButton;
        source.Play();
    }

    public void checkfirstrun()
    {
        // A value of 0 (never set) shows firstrun and stores 1; a value of 1 plays the click and
        // stores 1 again; 2 or more starts the coroutine.
        var check = PlayerPrefs.GetInt("coinsrun", 0);
        if (check == 0)
        {
            firstrun.SetActive(true);
            PlayerPrefs.SetInt("coinsrun", 1);
        }else if(check >= 2)
        {
            StartCoroutine(hacker());
        }
        else
        {
            PlayerPrefs.SetInt("coinsrun", 1);
            onclick();
        }
    }

    /// <summary>
    /// Waits of 2, 2, 1, 1 and 1 seconds make about seven seconds of changing text before
    /// Application.Quit.
    /// </summary>
    IEnumerator hacker()
    {
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        cheat.text = " You Cant hack this game fuckkkking hacker";
        yield return new WaitForSeconds(2);
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        cheat.text = " uninstall and reinstall to play again";
        yield return new WaitForSeconds(2);
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        cheat.text = "  Game will exit in 3 sec";
        yield return new WaitForSeconds(1);
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        cheat.text = "  Game will exit in 2 sec";
        yield return new WaitForSeconds(1);
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        cheat.text = "  Game will exit in 1 sec";
        yield return new WaitForSeconds(1);
        AudioSource.PlayClipAtPoint(sfxButton, transform.position);
        Application.Quit();
    }
}
