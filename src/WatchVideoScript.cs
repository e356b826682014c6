/*
 * Undoes a failed move after a video: pressing V calls OnVideoFinished. That method puts the
 * Player-tagged object back to the position, rotation and scale saved in its MoveCubie and removes
 * its Rigidbody. It then reverts the buttons and tiles MoveCubie recorded, hides the reload menu,
 * and shows the controls and camera button again. Start caches the controls from StageLoad for
 * that last step.
 */
using UnityEngine;
using System;

public class WatchVideoScript : MonoBehaviour
{

    Transform controls;
    public GameObject CameraButtonUI;


    void Start()
    {
        // FindObjectOfType returns the first active StageLoad found, and its Controls are
        // re-enabled in OnVideoFinished.
        controls = FindObjectOfType<StageLoad>().Controls;
    }

    void Update()
    {

        // Within this class, the V key is the only path to OnVideoFinished.
        if (Input.GetKeyDown(KeyCode.V))
        {
            OnVideoFinished();
        }
        // The label is rewritten every frame, so other text set on it lasts at most one frame.
        transform.GetComponentInChildren<UILabel>().text = "Video N/A";
    }
    


    void OnClick()
    {

    }

    public void PlayAVideo(string zoneID)
    {

    }

    void OnVideoFinished()
    {

        Debug.Log("On Video Finished");
        if (GameObject.FindWithTag("Player") != null)
        {
            GameObject cubie = GameObject.FindWithTag("Player");
            MoveCubie script = cubie.GetComponent<MoveCubie>();

            // Removing the Rigidbody stops physics from moving the cube again after the restore,
            // and Destroy takes effect at the end of the frame.
            if (cubie.GetComponent<Rigidbody>() != null)
            {
                Destroy(cubie.GetComponent<Rigidbody>());
            }

         


            cubie.transform.position = script.lastPosition;
            cubie.transform.rotation = script.lastRotation;
            cubie.transform.localScale = script.lastScale;

            // An extra id of 0 means no second button, while the main button is restored in every
            // case.
            if (script.buttonExtraIdForVideo != 0)
            {
                script.RestoreCubeAfterVideo(script.buttonExtraIdForVideo);
            }
            script.RestoreCubeAfterVideo(script.buttonIdForVideo);

            // Clearing the reference after the reset keeps a later call from resetting the same
            // tile twice.
            if (script.BrokenTile != null)
            {
                Destroy(script.BrokenTile.GetComponent<Rigidbody>());
                script.BrokenTile.transform.position = script.BrokenTilePosition;
                script.BrokenTile.transform.localRotation = Quaternion.identity;
                script.BrokenTile.GetComponent<BrokenTile>().timer = 0;
                script.BrokenTile.GetComponent<BrokenTile>().initiated = false;
                script.BrokenTile = null;

            }


            if (script.OTTile1 != null)
            {
                script.OTTile1.transform.position = script.OTTile1Position;
                script.OTTile1.transform.localRotation = Quaternion.identity;
                script.OTTile1.transform.localScale = Vector3.one;
                script.OTTile1.GetComponent<OneTimeTileScript>().castForCollision = false;
                script.OTTile1 = null;

            }
            if (script.OTTile2 != null)
            {
                script.OTTile2.transform.position = script.OTTile2Position;
                script.OTTile2.transform.localRotation = Quaternion.identity;
                script.OTTile2.transform.localScale = Vector3.one;
                script.OTTile2.GetComponent<OneTimeTileScript>().castForCollision = false;
                script.OTTile2 = null;
            }

        }
        // GameObject.Find returns only active objects, so the menu has to be active when this
        // runs.
        GameObject.Find("Reload_Stage_Menu").SetActive(false);

        controls.gameObject.SetActive(true);
        MoveCubie.particleActive = false;
        // An exception here is only logged with its stack trace, and everything before it has
        // already run.
        try
        {
            CameraButtonUI.SetActive(true);
        }catch(Exception e)
        {
            Debug.Log(e.StackTrace);
        }





    }

}
