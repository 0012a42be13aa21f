/*
 * Writes the current marker's exhibitor name into the Text, and skips the lookup when the marker
 * ID is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Name : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (LevelLoad.getMarkerID() != 0)
        {
            GetComponent<Text>().text = InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).Name.ToString();
        }
    }
}
