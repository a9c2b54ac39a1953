using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Static fields let any script show a thought without a reference; they are only set once a
/// Thought has started, so calls before that fail.
/// </summary>
public class Thought : MonoBehaviour {

    public Text text;
    private static Text t;

    public AudioSource audioSource;
    public AudioClip[] soundClips;
    private static AudioSource a;
    private static AudioClip[]s;

	// Use this for initialization
	void Start () 
    {
        t = text;

        a = audioSource;
        s = soundClips;
	
	}
	
    public static void UpdateThoughtText(string text)
    {
        t.text = text;
        // Each call restarts the 10-second clear, so an earlier timer can't blank a newer thought.
        t.transform.GetComponent<Thought>().StopCoroutine("timer");
        t.transform.GetComponent<Thought>().StartCoroutine("timer");

        // soundClips must be non-empty; the upper bound of Random.Range for ints is exclusive.
        a.PlayOneShot(s[Random.Range(0,s.Length)]);
        print("playing audio");
    }

    IEnumerator timer()
    {
        yield return new WaitForSeconds(10);
        t.text = string.Empty;

    }
}
