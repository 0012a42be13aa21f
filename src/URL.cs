/*
 * Shows the website of the exhibitor for the current marker in the Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class URL : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).URL.ToString();
    }
}
