/*
 * Rotates playerCamera about the vertical axis while a finger that began inside a fixed screen
 * rectangle drags sideways. fingerid tracks that one finger, and -1 means none.
 */
using UnityEngine;

public class TouchRectangle : MonoBehaviour
{
    private Vector2 refRotation;
    public Camera playerCamera;
    public int DragValue;
    private int fingerid = -1;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Rect p = new Rect(150f, 150f, 340f, 150f);
        foreach (Touch Tap in Input.touches)
        {

            if (Tap.phase == TouchPhase.Began && p.Contains(Tap.position))
            {
                print("Inside");
                refRotation = Tap.position;
                fingerid = Tap.fingerId;



            }
            if (Tap.phase == TouchPhase.Ended || Tap.phase == TouchPhase.Canceled)
            {
                if (Tap.fingerId == fingerid)
                {
                    fingerid = -1;
                }
            }
            else if (Tap.fingerId == fingerid)
            {


                // The turn uses the distance from the touch's starting point, not from the last
                // frame, so a finger held 100 pixels to the right turns 2 degrees every frame.
                playerCamera.transform.Rotate(Vector3.up * (Tap.position.x - refRotation.x) * 0.02f);




            }
        }
    }
}
