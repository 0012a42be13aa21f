/*
 * Shows the saved profile or a prompt to create one. refresh decides by the hasProfileData key in
 * PlayerPrefs. If the key is there, the profile panel is filled from the stored name, address and
 * email keys and the button reads as an update. Otherwise the placeholder panel shows its message
 * and the button reads as create. OnClickTab calls refresh each time the profile tab opens, and
 * Start calls it once.
 */
using UnityEngine;
using UnityEngine.UI;

public class showUserInformation : MonoBehaviour
{
    private string NOPROFILE = "Du hast noch kein Profil gespeichert";
    private string UPDATEPROFILE = "Profil ändern";
    private string CREATEPROFILE = "Profil erstellen";


    public GameObject No_Profile_Panel;
    public GameObject Profile_Information_Panel;

    public Text CreateOrUpdateProfileButtonText;
    public Text bcName;
    public Text bcAddress;
    public Text bcEmail;

    // Use this for initialization
    void Start()
    {
        refresh();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void refresh()
    {
        // Only the key's presence counts, not its stored value.
        bool hasProfileData = PlayerPrefs.HasKey("hasProfileData");

        if (hasProfileData)
        {
            showProfileData();
        }
        else
        {
            showNoProfileDataInformation(NOPROFILE);
        }

    }

    private void showProfileData()
    {
        Profile_Information_Panel.SetActive(true);
        No_Profile_Panel.SetActive(false);

        CreateOrUpdateProfileButtonText.text = UPDATEPROFILE;

        // First and family name are joined with one space; the address below joins street, number,
        // zip code and city the same way on one line.
        bcName.text = PlayerPrefs.GetString("FirstName") + " " + PlayerPrefs.GetString("FamilyName");
        bcAddress.text = PlayerPrefs.GetString("Street") + " " + PlayerPrefs.GetString("StreetNumber") + " " + PlayerPrefs.GetString("ZipCode") + " " + PlayerPrefs.GetString("City");
        bcEmail.text = PlayerPrefs.GetString("Email");
    }

    private void showNoProfileDataInformation(string message)
    {
        Profile_Information_Panel.SetActive(false);
        No_Profile_Panel.SetActive(true);
        // No_Profile_Text must be a direct child of No_Profile_Panel, because Find with a plain
        // name searches only direct children.
        Text text = No_Profile_Panel.transform.Find("No_Profile_Text").GetComponent<Text>();
        if(text != null)
        {
            text.text = NOPROFILE;
        }
        


        CreateOrUpdateProfileButtonText.text = CREATEPROFILE;
    }
}
