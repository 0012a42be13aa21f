using UnityEngine;

public class onClickErrMsgButton : MonoBehaviour {

    public GameObject ErrMsgPopUpWindow;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void onClickOKButton()
    {
        // Hides the popup only; it is not destroyed and can be shown again.
        ErrMsgPopUpWindow.SetActive(false);
    }
}
