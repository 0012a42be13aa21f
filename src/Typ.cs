/*
 * Maps the current exhibitor's numeric type to a German category label for the Text. Types 1 to 4
 * have labels, and any other value shows the word default.
 */
using UnityEngine;
using UnityEngine.UI;

public class Typ : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        switch (InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).Typ) {
            case 1:
                GetComponent<Text>().text = "Unternehmen";
                break;
            case 2:
                GetComponent<Text>().text = "Hochschulen und Fachhochschulen";
                break;
            case 3:
                GetComponent<Text>().text = "Weiterbildende Schulen";
                break;
            case 4:
                GetComponent<Text>().text = "Sonstige";
                break;
            default:
                GetComponent<Text>().text = "default";
                break;
        }
    }
}
