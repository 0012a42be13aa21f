/*
 * Shows a loading overlay for fakeLoadingTime seconds on first launch only. The object survives
 * scene loads and the coroutine hides it after the wait. The static needloading flag then makes
 * any later Start hide it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fakeLoading : MonoBehaviour
{
    private static bool needloading = true;
    public int fakeLoadingTime = 5;
    // Use this for initialization
    void Awake(){ 
     DontDestroyOnLoad(gameObject);
    }
    void Start()
        {
            if(needloading == true){
                StartCoroutine(LateCall());
             }else{
                  gameObject.SetActive(false);
             }
        }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator LateCall()
     {
        yield return new WaitForSeconds(fakeLoadingTime);
        this.gameObject.SetActive(false);
        needloading = false;       

     }


}
