/*
 * Drives a rescuable person. When a "Player"-tagged collider enters its trigger it stores that
 * player, plays applause and, in Level1 the first time, shows object two for seven seconds;
 * leaving plays idle. Once pickUp is set it walks forward, and within 10 units of the stored
 * player it deactivates itself and hands control back: rescue count, blip, camera follow, joypad,
 * earnings, Rescuer_Look index, helicopter physics and timer are all updated.
 */
using UnityEngine;
using System.Collections;

public class Animation_Handler : MonoBehaviour {

    public bool pickUp;

    GameObject player;
    public bool Inrange;
    public RescueCount rescue;
    public GameObject redBlip;
	public GameObject physicsEngine;
	public GameObject joypad;
    public SmoothFollow smf;
    public Rescuer_Look arhandler;
    public timer tm;
    public GameObject two;
    public GameObject three;
    /// <summary>
    /// scount and tcount make the Level1 hint objects two and three appear at most once for each
    /// instance.
    /// </summary>
    int scount = 0;
    int tcount = 0;
    /// <summary>
    /// Makes the scoreboard animation and sound play only on this instance's first rescue.
    /// </summary>
    public int count2 = 0;
   

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            player = other.gameObject;
            Inrange = true;
           
            if (Application.loadedLevelName == "Level1" && scount ==0)
            {
            two.SetActive(true);
            StartCoroutine("done");
                scount ++;
            }
            Animation ac = this.GetComponent<Animation>();
            ac.CrossFade("applause3");
        }
    }

    IEnumerator done()
    {
        yield return new WaitForSeconds(7);
        two.SetActive(false);
        this.StopCoroutine("done");
    }
    IEnumerator dtwo()
    {
        yield return new WaitForSeconds(7);
        three.SetActive(false);
        this.StopCoroutine("dtwo");
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Animation ac = this.GetComponent<Animation>();
            ac.CrossFade("idle1");
        }
    }
    IEnumerator resize()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.FindGameObjectWithTag("ScoreBoard").transform.localScale -= new Vector3(10000000000.0f,10000000000.0f,10000000000.0f);
    }
    // Update is called once per frame
    void Update()
    {
        if (pickUp)
        {
            
            if (Application.loadedLevelName == "Level1" && tcount==0)
            {
                three.SetActive(true);
                StartCoroutine("dtwo");
                tcount++;
            }
            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 0.9f);

            // player is only set in OnTriggerEnter, so pickUp must not become true before a
            // "Player" collider has entered the trigger.
            if (Vector3.Distance(gameObject.transform.position, player.transform.position) < 10.0f)
            {
                if (count2 ==0 )
                {
                    GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<Animation>().CrossFade("ScoreBox");
                    GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<AudioSource>().Play();
                    count2++;
                }
                // Deactivating does not end this call: the remaining steps still run this frame,
                // and Update stops running afterwards while the object stays inactive.
                gameObject.SetActive(false);
                rescue.ResuedPeople++;
                redBlip.gameObject.SetActive(false);
                smf.ready = true;
				joypad.SetActive(true);
				joypad.GetComponent<Controls>().altitudeReset();
				joypad.transform.GetChild(2).GetComponent<Touchcontrols>().ControlsReset();
                // A missing "Earning" key reads as 0, so a first rescue stores 20 and a saved 40
                // becomes 60.
                PlayerPrefs.SetInt("Earning", PlayerPrefs.GetInt("Earning") + 20);
                 // The index only advances while below total - 1, so with total 3 it stops at 2
                 // and later rescues keep pointing at the last entry.
                 if (arhandler.i != arhandler.total - 1)
                 {
                        arhandler.i = arhandler.i + 1;

                  }
		
				physicsEngine.GetComponent<Helicopter_Physics>().functionBrakes(true);
				tm.IncreaseTime();

            }
            

        }
        
    }
}
