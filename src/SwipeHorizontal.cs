/*
 * Turns a horizontal one-finger swipe into a tab switch. The first touch's position is stored when
 * it begins; when it ends, the horizontal distance is compared with a threshold set as a
 * percentage of screen width. A rightward swipe selects the description tab and a leftward one the
 * contact tab.
 */
using UnityEngine;

public class SwipeHorizontal : MonoBehaviour
{
    private int screenWidth;
    private float minSwipeDistX;
    public int minSwipePercentage;
    private Vector2 startPos;

    public OnClickTab oct;

    // Use this for initialization
    void Start()
    {
        screenWidth = Screen.width;
        // With a 1080-pixel screen and minSwipePercentage 20, a swipe must cover more than 216
        // pixels; dividing by 100f keeps the percentage fractional.
        minSwipeDistX = screenWidth * (minSwipePercentage / 100f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            var touch = Input.touches[0];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    {
                        startPos = touch.position;
                        break;
                    }
                case TouchPhase.Ended:
                    {
                        // Only x is kept, so vertical movement never adds to the distance.
                        float swipedistance = (new Vector3(touch.position.x, 0f, 0f) - new Vector3(startPos.x, 0f, 0f)).magnitude;
                        if (swipedistance > minSwipeDistX)
                        {
                            float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                            if (swipeValue > 0)
                            {
                                oct.ClickedDescription();
                            }
                            else if (swipeValue < 0)
                            {
                                oct.ClickedContact();
                            }
                        }
                        break;
                    }
            }
        }
    }
}
