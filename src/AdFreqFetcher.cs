/*
 * Requests an ad configuration once on start, then writes the first two comma-separated integers
 * into AdFreqClass.AdNetwork and AdFreqClass.AdFreq. If the request fails, it falls back to
 * network 0 and frequency 7.
 */
using UnityEngine;
using System.Collections;

public class AdFreqFetcher : MonoBehaviour {

    void Start() {

        string url = "http://adconfig.example/vr/AdFreq/RollingFreq.php";

        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));



    }
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        if (www.error == null)

        {  
            //for String array
            char[] sep = { ',' };
            string[] arr = www.data.Split(sep);
            // A response such as "2,5" gives AdNetwork 2 and AdFreq 5. The response needs at least
            // two numeric fields.
            AdFreqClass.AdNetwork = int.Parse(arr[0]);
            AdFreqClass.AdFreq = int.Parse(arr[1]);
            Debug.Log(arr[0]);
            Debug.Log(arr[1]);

        }
        else
        {

            AdFreqClass.AdNetwork = 0;
            AdFreqClass.AdFreq = 7;
        }  

    }


}
