using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToCamera : MonoBehaviour
{

    public Animation cam;
    public Animation history;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoBackToAR()
    {
        // The animation is started before the async load so it plays while the scene loads.
        cam.Play();
        SceneManager.LoadSceneAsync("scene_AR"); // Go back to AR scene
    }

    public void GoBackToHistory() // Go back to the last scene of history
    {
        // The history scene reads this key to know which scene its back button returns to.
        PlayerPrefs.SetString("historybackTo", "scene_Info"); // Save the scene name where the back button which starts this scene is called
        history.Play();
        SceneManager.LoadSceneAsync("history_scene");
    }

    public void GoBackToHome() // Go back to home
    {
        SceneManager.LoadSceneAsync("main_scene");

    }
}
