/*
 * Moves an indicator bar between equal-width screen sections and keeps it in step with the
 * description and contact tabs. Start splits the screen width into numberOfParts sections and
 * records each section's left edge. swipeScript passes in the swipe distance through
 * setDeltaDistance and reports a finished touch through getTouchEnded. After a touch ends, each
 * frame does one of three things: step currentPart by one if the swipe passed half a section, snap
 * the bar to the active panel's part while idle, or slide the bar and switch tabs once it reaches
 * an edge.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class barMoving : MonoBehaviour {

    public GameObject moveBar;
    public int numberOfParts;
    public swipeScript touch;
    public OnClickTab onClickScript;
    float partWidth;
    float[] startPosOfParts;
    int currentPart;
    Vector3 originPosOfMoveBar;
    float deltaDistance;
    GameObject DescriptionPanel;
    GameObject ContactPanel;
    bool isStatic = true;

    // Use this for initialization
    void Start () {
        DescriptionPanel = GameObject.Find("Content_Description_Panel");
        ContactPanel = GameObject.Find("Content_Contact_Panel");

        // Integer division of the width: with 1080 pixels and 2 parts, partWidth is 540 and the
        // left edges are 0 and 540.
        partWidth = Screen.width/numberOfParts;
        startPosOfParts = new float[numberOfParts];
        float value = 0;
        for(int i=0; i<numberOfParts;i++)
        {
            startPosOfParts[i] = value;
            value += partWidth;
        }
	}


    // Update is called once per frame
    void Update () {
        if (touch.getTouchEnded()) {

            // Resetting deltaDistance to 0 lets one swipe advance only one part; isStatic false
            // marks the bar as sliding.
            if (deltaDistance > partWidth/2 && currentPart < numberOfParts - 1 ) {
                isStatic = false;
                currentPart += 1;
                deltaDistance = 0;
                
            } else if (deltaDistance < -(partWidth / 2) && currentPart > 0)
            {
                isStatic = false;
                currentPart -= 1;
                deltaDistance = 0;
            }
            else if (DescriptionPanel.activeSelf == true && isStatic == true)
            {
                currentPart = 0;

                // The snap speed is five screen widths per second, five times the sliding speed
                // used below.
                moveBar.transform.localPosition = Vector3.MoveTowards(moveBar.transform.localPosition, new Vector3(startPosOfParts[currentPart],
                moveBar.transform.localPosition.y,
                moveBar.transform.localPosition.z), Screen.width*5*Time.deltaTime);

                
            }
            else if (ContactPanel.activeSelf == true && isStatic == true)
            {
                currentPart = 1;

                moveBar.transform.localPosition = Vector3.MoveTowards(moveBar.transform.localPosition, new Vector3(startPosOfParts[currentPart],
                moveBar.transform.localPosition.y,
                moveBar.transform.localPosition.z), Screen.width*5*Time.deltaTime);
            }
            else {
                moveBar.transform.localPosition = Vector3.MoveTowards(moveBar.transform.localPosition, new Vector3(startPosOfParts[currentPart],
                moveBar.transform.localPosition.y,
                moveBar.transform.localPosition.z), Screen.width*Time.deltaTime);

                // With two parts, an x at or above half the screen means the bar sits on the
                // second section, so the contact tab is shown and the bar is idle again.
                if (moveBar.transform.localPosition.x >= Screen.width / 2)
                {
                    onClickScript.ClickedContact();
                    isStatic = true;
                }
                else if (moveBar.transform.localPosition.x <= 0)
                {
                    onClickScript.ClickedDescription();
                    isStatic = true;
                }
            }
        }
    }

    public void setDeltaDistance(float delta) {
        deltaDistance = delta;
    }
}
