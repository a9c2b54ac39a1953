/*
 * Shows the configured text as a thought whenever an object tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThoughtTrigger : MonoBehaviour {

    public string text;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Thought.UpdateThoughtText(text);
        }
    }
}
