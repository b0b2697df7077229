/*
 * Gives derived block scripts helpers that spawn a sound effect and set the running soundtrack's
 * pitch to 0.8, 1.2 or 1.
 */
using UnityEngine;

public abstract class SuperBlock : MonoBehaviour
{
    public GameObject sound;

    protected void playSound()
    {
        Instantiate(sound);
    }

    protected void slowSound()
    {
        // Unity names instantiated copies with a "(Clone)" suffix, so this finds a spawned
        // soundtrack object.
        GameObject soundObj = GameObject.Find("Sound(Clone)");
        if (soundObj)
        {
            soundObj.GetComponent<AudioSource>().pitch = 0.8f;
        }
    }

    protected void speedSound()
    {
        GameObject soundObj = GameObject.Find("Sound(Clone)");
        soundObj.GetComponent<AudioSource>().pitch = 1.2f;
    }

    protected void normalSound()
    {
        GameObject soundObj = GameObject.Find("Sound(Clone)");
        soundObj.GetComponent<AudioSource>().pitch = 1f;
    }
}
