/*
 * Shows the current exhibitor's stand number after the Strings.STANDNUMMER label and a colon.
 */
using UnityEngine;
using UnityEngine.UI;

public class Standnumber : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = Strings.STANDNUMMER + ": " +  InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).Standnummer.ToString();
    }
}
