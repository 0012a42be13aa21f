using UnityEngine;

public class Do_not_destroy_marker : MonoBehaviour {

        void Awake(){
        // Keeps this object alive across every scene load.
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
