// Stands in for the outside on-screen steering wheel control (not part of this project). It reads
// Input.touches as TouchRectangle does.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public Rect area;
    public float maximumSteeringAngle = 200f;
    private float wheelAngle;
    private float touchAngle;
    private int fingerId = -1;

    // The wheel's angle over its maximum, -1 to 1.
    public float GetClampedValue()
    {
        return wheelAngle / maximumSteeringAngle;
    }

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && area.Contains(touch.position))
            {
                fingerId = touch.fingerId;
                touchAngle = AngleOf(touch.position);
            }
            if (touch.fingerId != fingerId)
            {
                continue;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                fingerId = -1;
                wheelAngle = 0;
            }
            else
            {
                // Screen angles grow anticlockwise, so a clockwise drag turns the wheel right.
                float angle = AngleOf(touch.position);
                wheelAngle = Mathf.Clamp(wheelAngle - Mathf.DeltaAngle(touchAngle, angle), -maximumSteeringAngle, maximumSteeringAngle);
                touchAngle = angle;
            }
        }
    }

    float AngleOf(Vector2 point)
    {
        return Mathf.Atan2(point.y - area.center.y, point.x - area.center.x) * Mathf.Rad2Deg;
    }
}
