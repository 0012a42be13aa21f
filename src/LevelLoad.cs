using UnityEngine;
using UnityEngine.SceneManagement;
using Vuforia;

public class LevelLoad : MonoBehaviour
{
    static int markerID;

    public void GoToInfo() // Open the info scene for the exhibitor of this marker
    {
        // The info scene's scripts read this to show the exhibitor of the tapped marker.
        markerID = GetComponent<MarkerBehaviour>().Marker.MarkerID;
        SceneManager.LoadSceneAsync("scene_Info");
    }

    public static int getMarkerID()
    {
        return markerID;
    }
}
