using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object after time seconds, counted from when it starts.
        Destroy(gameObject, time);
    }
}
