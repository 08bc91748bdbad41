using UnityEngine;

public class TyreRotate : MonoBehaviour
{
    public GameObject[] Tyres;
    public float Speed = 80;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins at Speed degrees per second regardless of movement. Tyres needs four entries.
        Tyres[0].transform.Rotate(Time.deltaTime * Speed, 0, 0);
        Tyres[1].transform.Rotate(Time.deltaTime * Speed, 0, 0);
        Tyres[2].transform.Rotate(Time.deltaTime * Speed, 0, 0);
        Tyres[3].transform.Rotate(Time.deltaTime * Speed, 0, 0);
    }
}
