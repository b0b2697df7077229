using UnityEngine;

//the Teleporter-Object teleports everything that goes into his collider to his link-object (ende)

public class Teleporter : SuperBlock
{
    public GameObject ende; //second half of teleporter

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The player is always moved to the linked exit and a sound is spawned each time.
        if (collision.gameObject.tag == "Player") //only Rolli, Maggie and AntiVirus are able to teleport
        {
            collision.transform.position = ende.transform.position;
            playSound();
        }
        else
        {
            // Range(0, 2) yields 0 or 1, so an AntiVirus is moved about half the time, silently.
            if (collision.gameObject.tag == "AntiVirus" && Random.Range(0, 2) == 0) //Antivirus in only teleported when 0 is randomly generated. Therefore harder to control and more unpredictable
            {
                collision.transform.position = ende.transform.position;
            } 
        }
    }

}
