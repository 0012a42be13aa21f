/*
 * Cycles an Image through a sprite array at a fixed frame rate, looping by taking elapsed frames
 * modulo the array length.
 */
using UnityEngine;

public class GIF_Animation : MonoBehaviour {

	public Sprite[] sprites;
    public int framesPerSecond = 25; //desired fps
    void Start()
    {
      
    }
     void Update()
     {
         int index = (int)((Time.time * framesPerSecond) % sprites.Length);
         GetComponent<UnityEngine.UI.Image>().sprite = sprites [index];
     }
}
