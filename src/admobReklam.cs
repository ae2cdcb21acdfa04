/*
 * When the active scene is named "scene 1", initializes the ad plugin, requests an interstitial
 * and starts a coroutine that checks every second whether the ad has loaded, showing it once it
 * has.
 */
using UnityEngine;
using System.Collections;

public class admobReklam: MonoBehaviour
{
    private void Start()
    {
        AdMob.init("pub-0000000000000000", "pub-0000000000000000");

        if (Application.loadedLevelName == "scene 1")
        {
            AdMob.requestInterstital("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000");
            StartCoroutine(ReklamGetir());
            Debug.Log("oyun reklam");

        }


    }
    IEnumerator ReklamGetir()
    {
        var wait = true;
        AdMob.requestInterstital("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000");
      

        // The loop ends only when the ad reports ready, so an ad that never loads keeps this
        // coroutine polling for as long as the object lives.
        while (wait)
        {
            wait = !AdMob.isInterstitalReady();
            yield return new WaitForSeconds(1);
        }
        if (!wait)
        {
            AdMob.displayInterstital();

        }



    }
}
