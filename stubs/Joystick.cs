// Stands in for the outside on-screen joystick control (not part of this project). It reads
// Input.touches as TouchRectangle does.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Rect area;
    // Each axis -1 to 1: the held touch's offset from the area's centre over half the area's size.
    public Vector2 position;
    private int fingerId = -1;

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && area.Contains(touch.position))
            {
                fingerId = touch.fingerId;
            }
            if (touch.fingerId != fingerId)
            {
                continue;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                fingerId = -1;
                position = Vector2.zero;
            }
            else
            {
                position = new Vector2(Mathf.Clamp((touch.position.x - area.center.x) / (area.width / 2), -1, 1),
                                       Mathf.Clamp((touch.position.y - area.center.y) / (area.height / 2), -1, 1));
            }
        }
    }
}
