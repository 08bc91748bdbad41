using UnityEngine;

/// <summary>
/// Lives on the object named "_GameManager" and shows the level-end messages.
/// </summary>
public class GameController : MonoBehaviour
{
    // Indexed by message number: 2 when a level is done, 3 on a crash.
    public GameObject[] messages;

    public void GameOverMessage(int n)
    {
        messages[n].SetActive(true);
    }
}
