using UnityEngine;
using UnityEngine.SceneManagement;

public class onClickProfileButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void GoToProfileScene()
    {
        // The profile scene reads this key to route its back button to the info scene.
        PlayerPrefs.SetString("profilebackTo", "scene_Info"); // Save the scene name which the back button is calling for come back
        SceneManager.LoadScene("scene_Profile");
    }
}
