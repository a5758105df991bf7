using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class proceduralAudioplay : MonoBehaviour {

	public AudioClip engineStartClip;
	public AudioClip engineLoopClip;


	// Use this for initialization
	void Start () {
		// loop is set before the start clip plays, so the start clip also loops until it is
		// replaced.
		GetComponent<AudioSource>().loop = true;

		StartCoroutine(playEngineSound());
	}

	IEnumerator playEngineSound()
	{
		//play the engine start clip
		GetComponent<AudioSource>().clip = engineStartClip;
		GetComponent<AudioSource>().Play();

		//wait for it to configure
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length - 6.5f);
		//assign the loop clip
		GetComponent<AudioSource>().clip = engineLoopClip;
		GetComponent<AudioSource>().Play();
	}

}
