using UnityEngine;
using UnityEngine.UI;

public class MarkerID : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Shows the raw marker ID chosen for the info screen.
        GetComponent<Text>().text = LevelLoad.getMarkerID().ToString();
    }
}
