/*
 * When this object collides with anything tagged "city", it plays the crash clip on the
 * _GameManager's audio source and ends the game with outcome code 3.
 */
using UnityEngine;

public class CollisionOver : MonoBehaviour
{

    public AudioClip crash;
    GameObject manager;
    // Use this for initialization
    void Start()
    {
        manager = GameObject.Find("_GameManager");
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("city"))
        {
            Debug.Log(other.gameObject.name);
            manager.GetComponent<AudioSource>().PlayOneShot(crash);
            manager.GetComponent<GameController>().GameOverMessage(3);
        }
    }
}
