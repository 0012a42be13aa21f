/*
 * Shows the current exhibitor's description, URL-unescaped, with literal backslash-n pairs turned
 * into real line breaks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Description : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        string myText = WWW.UnEscapeURL(InitDB.ds.getExhibitor(LevelLoad.getMarkerID()).Beschreibung.ToString());
        myText = myText.Replace("\\n", "\n");

        GetComponent<Text>().text = myText;
        Debug.Log(UpdateDB.response);
    }
}
