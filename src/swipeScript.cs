using UnityEngine;
using UnityEngine.SceneManagement;


public class swipeScript : MonoBehaviour {
    public GameObject objectToMove;
    Vector2 startPos;
    public barMoving barMoving;

    float touchSpeed;

    //for stop method in barMoving
    bool touchEnded;

    // for movement in barMoving
    float deltaDistance;
    float objectStartPosX;


    // Use this for initialization
    void Start () {
        // The tracked object starts at the left edge, which moveDirectionIsValid treats as the
        // lower limit.
        objectToMove.transform.localPosition = new Vector3(0f, objectToMove.transform.localPosition.y, objectToMove.transform.localPosition.z);

    }

    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0)
        {
            var touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:

                    startPos = touch.position;
                    objectStartPosX = objectToMove.transform.localPosition.x;
                    touchEnded = false;
                    break;

                case TouchPhase.Moved:
                    touchSpeed = touch.deltaPosition.x;

                    if (moveDirectionIsValid(touchSpeed))
                    {
                        if (Mathf.Abs(touchSpeed) >= Mathf.Abs(touch.deltaPosition.y))
                        {
                            // Moves opposite the finger, four times its delta, only when the swipe
                            // is mostly horizontal.
                            objectToMove.transform.Translate(Vector3.right * touchSpeed * -4);
                        }
                    }
                    break;

                case TouchPhase.Ended:
                    // Stays true until the next touch begins, so barMoving keeps acting on every
                    // frame after release.
                    touchEnded = true;
                    // Local x minus the local start x, so the parent's offset does not count.
                    deltaDistance = objectToMove.transform.localPosition.x - objectStartPosX;
                    barMoving.setDeltaDistance(deltaDistance);
                    break;
            }
        }
    }

    //returns the speed of touch. positive: swipe is right
    public float getTouchSpeed() {
        return touchSpeed;
    }

    public bool moveDirectionIsValid(float direction)
    {
        float currentPos = objectToMove.transform.localPosition.x;

        //if the object is on the leftmost position, intend to move to the left and vise versa
        if (currentPos <= 0 && direction > 0)
        {

            return false;
        } else if (currentPos >= Screen.width/2 && direction < 0)
        {
            return false;
        }

        return true;
    }
    public bool getTouchEnded() {
        return touchEnded;
    }
}
