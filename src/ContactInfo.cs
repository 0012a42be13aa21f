/*
 * Fills the attached Text with the address of the exhibitor for the current marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContactInfo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).Addresse.ToString();
    }
}
