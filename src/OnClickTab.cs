/*
 * Switches between three exclusive tabs, description, contact and profile, each made of a panel
 * and an icon. Each Clicked method hides the other two tabs before showing its own. Each set-state
 * method toggles the panel and recolors its icon: the selected icon plays its animation and is
 * dimmed, and unselected icons return to full orange. Showing the profile tab also makes the
 * linked showUserInformation re-read the stored profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickTab : MonoBehaviour {

    public GameObject DescriptionPanel;
    public GameObject ContactPanel;
    public GameObject ProfilePanel;

    public GameObject DescriptionIcon;
    public GameObject ContactIcon;
    public GameObject ProfileIcon;
    bool initialized;

    Color originalOrange = new Color32(255, 166, 64, 255);
    /// <summary>
    /// Alpha 178 of 255 is about 0.7, so the selected tab's icon is drawn partly transparent.
    /// </summary>
    Color dimOrange = new Color32(255, 166, 64, 178);

    public showUserInformation sui;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    

    public void ClickedDescription()
    {
        setContactPanelState(false);
        setProfilePanelState(false);
        setDescriptionState(true);
    }

    public void ClickedContact()
    {
        setDescriptionState(false);
        setProfilePanelState(false);
        setContactPanelState(true);
    }

    public void ClickedProfile()
    {
        
        setContactPanelState(false);
        setDescriptionState(false);
        setProfilePanelState(true);
       
    }

    public void setDescriptionState(bool value)
    {
        DescriptionPanel.SetActive(value);

        if (value)
        {
            DescriptionIcon.GetComponent<Animation>().Play();
            DescriptionIcon.GetComponent<Image>().color = dimOrange;
        }
        else
        {
            DescriptionIcon.GetComponent<Image>().color = originalOrange;
        }

    }

    public void setContactPanelState(bool value)
    {
        ContactPanel.SetActive(value);

        if (value)
        {
            ContactIcon.GetComponent<Animation>().Play();
            ContactIcon.GetComponent<Image>().color = dimOrange;
        }
        else
        {
            ContactIcon.GetComponent<Image>().color = originalOrange;    
        }

    }

    public void setProfilePanelState(bool value)
    {
        ProfilePanel.SetActive(value);

        if (value)
        {
            ProfileIcon.GetComponent<Animation>().Play();
            ProfileIcon.GetComponent<Image>().color = dimOrange;
            // Runs each time the profile tab is shown, so the panel reflects the current
            // PlayerPrefs values.
            sui.refresh();
        }
        else
        {
            ProfileIcon.GetComponent<Image>().color = originalOrange;
        }
    }

    void setColor(GameObject button, Color color)
    {
        button.GetComponent<Image>().color = color;
    }



}
