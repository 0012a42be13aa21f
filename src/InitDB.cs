using UnityEngine;

public class InitDB : MonoBehaviour
{
    public static DataService ds;

    // Opens the exhibitor database when the app starts.
    void Awake()
    {
        ds = new DataService("Aussteller.db");
    }
}
