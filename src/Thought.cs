/*
 * Shows a spoken thought line with a random sound clip, callable from anywhere through the static
 * UpdateThoughtText. Start copies the inspector references into static fields, so calls made
 * before it runs find them unset. A coroutine named timer clears the text ten seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Thought : MonoBehaviour {

    public Text text;
    private static Text thoughtText;

    public AudioSource audioSource;
    public AudioClip[] soundClips;
    private static AudioSource thoughtAudio;
    private static AudioClip[] thoughtClips;

	// Use this for initialization
	void Start () 
    {
        thoughtText = text;

        thoughtAudio = audioSource;
        thoughtClips = soundClips;
	
	}
	
    public static void UpdateThoughtText(string text)
    {
        thoughtText.text = text;
        // Each call restarts the 10-second clear, so an earlier timer can't blank a newer thought.
        thoughtText.transform.GetComponent<Thought>().StopCoroutine("timer");
        thoughtText.transform.GetComponent<Thought>().StartCoroutine("timer");

        thoughtAudio.PlayOneShot(thoughtClips[Random.Range(0,thoughtClips.Length)]);
        print("playing audio");
    }

    IEnumerator timer()
    {
        // WaitForSeconds uses scaled time, so the countdown halts while the time scale is zero.
        yield return new WaitForSeconds(10);
        thoughtText.text = string.Empty;

    }
}
