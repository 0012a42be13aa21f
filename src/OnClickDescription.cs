/*
 * A click handler that shows the description panel and hides the contact panel. Both panels are
 * found by name in Awake, so they must be active in the scene at that point.
 */
using UnityEngine;

public class OnClickDescription : MonoBehaviour {

    GameObject DescriptionPanel;
    GameObject ContactPanel;
    

    // Use this for initialization
    void Start() {

    }

    void Awake()
    {
        DescriptionPanel = GameObject.Find("Content_Description_Panel");
        ContactPanel = GameObject.Find("Content_Contact_Panel");
    }

    // Update is called once per frame
    void Update() {

    }

    public void Clicked()
    {
        DescriptionPanel.SetActive(true);
        ContactPanel.SetActive(false);
    }
}
