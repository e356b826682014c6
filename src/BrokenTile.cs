/*
 * Each frame, casts a ray straight up from this tile and looks for a block's TopCollider and
 * BottomCollider. The first frame both are found, it hides Controls and makes the tile fall by
 * adding a Rigidbody, after reporting the tile to MoveCubie.LastBrokenTile. It also gives the
 * block above a Rigidbody so it falls too. The initiated flag makes this trigger fire once per
 * tile, and about two seconds later Reload_Stage_Menu is shown.
 */
using UnityEngine;

public class BrokenTile : MonoBehaviour {

    RaycastHit[] hits;
    bool topPlaneCollider;
    bool bottomPlaneCollider;
    public bool initiated;
    public bool isDisplayed;
    MoveCubie cubeScript;
    int current_level;
    public Transform Reload_Stage_Menu;
    public float timer;
    public float targetTime ;
	public Transform Controls;
    RaycastHit hit;

    // Use this for initialization
    void Start ()
    {
        initiated = false;
        cubeScript = GameObject.FindWithTag("Player").GetComponent<MoveCubie>();
        current_level = Application.loadedLevel-1;
        isDisplayed = false;
        targetTime = 2.0f;

    }

    // Update is called once per frame
    void Update ()
    {
        topPlaneCollider = false;
        bottomPlaneCollider = false;

        // Mathf.Infinity lets a block at any height above the tile count.
        hits = Physics.RaycastAll(transform.position,Vector3.up,Mathf.Infinity);
        for (int i = 0; i < hits.Length; i++)
        {
            hit = hits[i];
            if (hit.collider.name.Contains("TopCollider"))
                topPlaneCollider = true;
            if (hit.collider.name.Contains("BottomCollider"))
                bottomPlaneCollider = true;
            // Stop at the block's collider that completes the pair, so hit is one of its own.
            if (topPlaneCollider && bottomPlaneCollider)
                break;
        }

        if (topPlaneCollider && bottomPlaneCollider && !initiated)
        {
            initiated = true;
            isDisplayed = true;
			Controls.gameObject.SetActive (false);
            // The null check keeps a second Rigidbody from being added. freezeRotation makes the
            // body fall without tumbling.
            if (gameObject.GetComponent<Rigidbody>() == null)
            {
                cubeScript.LastBrokenTile(gameObject, transform.position);
                GameObject.Find("Sound").GetComponent<SoundNew>().PlayErrorClip();
                gameObject.AddComponent<Rigidbody>();
                gameObject.GetComponent<Rigidbody>().freezeRotation = true;
            }

            // hit still holds the collider that completed the pair. A collider named Box is itself
            // the body to drop; otherwise it is a child plane, and its parent gets the Rigidbody.
            if(hit.collider.name.Contains("Box"))
            {
                if (hit.collider.gameObject.GetComponent<Rigidbody>() == null)
                {
                    GameObject.Find("Sound").GetComponent<SoundNew>().PlayErrorClip();
                    hit.collider.gameObject.AddComponent<Rigidbody>();
                    hit.collider.gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                }
            }    
            else
            {
                if (hit.collider.transform.parent.gameObject.GetComponent<Rigidbody>() == null)
                {
                    GameObject.Find("Sound").GetComponent<SoundNew>().PlayErrorClip();
                    hit.collider.transform.parent.gameObject.AddComponent<Rigidbody>();
                    hit.collider.transform.parent.gameObject.GetComponent<Rigidbody>().freezeRotation = true;
                }
            }        
        }

        if (initiated)
        {
            if (isDisplayed)
            {
                // timer is not reset in Start, so it starts from its serialized value. From 0, the
                // menu appears on the first frame past 2 seconds.
                timer += Time.deltaTime;
                if (targetTime < timer)
                {
                    Reload_Stage_Menu.gameObject.SetActive(true);
                    // Clearing isDisplayed stops the timer, so the menu is activated only once.
                    isDisplayed = false;
                }
            } 
            
        }
    } 
         
   
}
