using UnityEngine;

public class Coin : MonoBehaviour
{
    public GameObject coin;
    
    // Start is called before the first frame update
    void Start()
    {
        // Gives each coin a random animator value from 50 up to 99, since the integer form of
        // Random.Range leaves out the upper bound.
        GetComponent<Animator>().SetFloat("Coins", Random.Range(50, 100));
    }

    /// <summary>
    /// Collecting spawns the effect prefab at the coin's position before the coin itself is
    /// removed.
    /// </summary>
    public void sammeln()
    {
        Instantiate(coin, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }


}//class
