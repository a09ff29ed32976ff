/*
 * Moves the helicopter transform directly on each physics step from three inputs: vertical for
 * forward speed, horizontals for yaw and sideways drift, and height for climb. Each speed eases
 * toward a target with Mathf.Lerp, so motion ramps up and coasts down instead of jumping. In tilt
 * mode accelX and accelY derive horizontals and height from device tilt compared with a baseline
 * set in Awake or reset by setxy. In button mode only horizontals comes from tilt, and height is
 * set by the four altitude methods. functionBrakes toggles physicsEnables, which freezes all
 * movement while upDown decays.
 */
using UnityEngine;

public class Helicopter_Physics : MonoBehaviour {
    public float horizontals = 0.0f;
    public float vertical = 0.0f;
    public float up = 0.0f;
    public float down = 0.0f;
    public float upDown = 0.0f;
    public float forward = 0.0f;
    public float leftRight = 0.0f;
    public float bending = 0.0f;
    public float sides = 0.0f;
    public float height = 0.0f;
    public bool physicsEnables = true;
    public GameObject mwogController;
    public bool tStart;
    public float currentx=0.0f;
    public float currenty=0.0f;
    float sampleValuey;
    float sampleValuex;

    public float forward_damping = 0.05f;
    public float forward_speed = 2.0f;

    public SmoothFollow jsSF;
    public GameObject tiltButton;
    public GameObject uup;
    public GameObject dn;

    bool accelomoter;
    // Use this for initialization
    void Awake(){
        // The baseline converts raw acceleration to an angle in degrees with atan; an x reading of
        // 0.5 gives about 26.6 degrees.
        currentx = Input.acceleration.x;
        currenty = -Input.acceleration.z;
        currentx = Mathf.Atan(currentx) * Mathf.Rad2Deg;
        currenty = Mathf.Atan(currenty) * Mathf.Rad2Deg;

        // A missing "Control" key reads as 0, which selects button mode: the tilt button is hidden
        // and the up and down buttons are shown.
        if (PlayerPrefs.GetInt("Control", 0) == 0)
        {
            accelomoter = false;
            tiltButton.SetActive(false);
            uup.SetActive(true);
            dn.SetActive(true);


        }
        else {
            accelomoter = true;
            tiltButton.SetActive(true);
            uup.SetActive(false);
            dn.SetActive(false);
        }
    }

	void Start () {



     
    }
	
    void FixedUpdate()
    {



        if (accelomoter)
        {
            sampleValuex = Input.acceleration.x;
            sampleValuey = -Input.acceleration.z;
            sampleValuey = Mathf.Atan(sampleValuey) * Mathf.Rad2Deg;
            sampleValuex = Mathf.Atan(sampleValuex) * Mathf.Rad2Deg;

            // Tilt is only read while both the sampled and baseline pitch angles are zero or
            // above; otherwise horizontals and height keep their last values.
            if (sampleValuey >= 0 && currenty >= 0)
            {

                accelX();
                accelY();
            }

        }
        else
        {
            // In button mode only sideways tilt is sampled, so sampleValuey keeps its last value
            // and height comes only from the altitude methods.
            sampleValuex = Input.acceleration.x;
            sampleValuex = Mathf.Atan(sampleValuex) * Mathf.Rad2Deg;

            accelX();
        }

        if (physicsEnables == true)
        {
            if (vertical > 0)
            {
                // Lerp with t = 0.05 * deltaTime moves forward only a small step toward 2; with a
                // 0.02 step, t is 0.001, so forward goes from 0 to 0.002. Translate applies
                // forward per step, not per second.
                forward = Mathf.Lerp(forward, forward_speed, forward_damping * Time.deltaTime);
                transform.Translate(0, 0, forward);
            }

            if (vertical < 0)
            {

                forward = Mathf.Lerp(forward, -forward_speed, forward_damping * Time.deltaTime);
                transform.Translate(0, 0, forward);
            }

            if (vertical == 0)
            {
                // With no forward input, forward decays toward 0 at 0.5 * deltaTime, ten times the
                // build-up rate, so the helicopter coasts to a stop.
                forward = Mathf.Lerp(forward, 0, 0.5f * Time.deltaTime);
                transform.Translate(0, 0, forward);
            }

            // Only the sign of horizontals matters here; 0.2, 0.5 and 0.9 all ease toward the same
            // yaw target of 0.8. tStart is set only on the positive side.
            if (horizontals > 0)
            {
                tStart = true;
                
                leftRight = Mathf.Lerp(leftRight, 0.8f, 0.3f * Time.deltaTime);
                sides = Mathf.Lerp(sides, 0.1f, 0.01f * Time.deltaTime);
                // leftRight is applied as degrees of yaw each step and sides as a local sideways
                // shift, so a turn also drifts the helicopter outward.
                transform.Rotate(0, leftRight, 0);
                transform.Translate(sides, 0, 0);
            }
            if (horizontals < 0)
            {
                leftRight = Mathf.Lerp(leftRight, -0.8f, 0.3f * Time.deltaTime);
                sides = Mathf.Lerp(sides, -0.1f, 0.01f * Time.deltaTime);
                transform.Rotate(0, leftRight, 0);
                transform.Translate(sides, 0, 0);
            }
            if (horizontals == 0)
            {
                leftRight = Mathf.Lerp(leftRight, 0, 0.9f * Time.deltaTime);
                sides = Mathf.Lerp(sides, 0, 0.6f * Time.deltaTime);
                transform.Rotate(0, leftRight, 0);
                transform.Translate(sides, 0, 0);
            }
            if (height > 0)
            {
                
                upDown = Mathf.Lerp(upDown, 0.5f, 0.2f * Time.deltaTime);
                // Set to true when climbing and never reset in this class, so from the first climb
                // on the body ignores physics forces.
                rigidbody.isKinematic = true;
            }
            else if (height < 0)
            {
                upDown = Mathf.Lerp(upDown, -0.5f, 0.2f * Time.deltaTime);
            }
            else
            {
                upDown = Mathf.Lerp(upDown, 0, 0.5f * Time.deltaTime);
            }

            // upDown is applied every enabled step, so after input stops the helicopter keeps
            // drifting until upDown eases back to 0.
            transform.Translate(0,upDown,0);
        }
        else
        {
            // With physics disabled nothing is translated or rotated; only upDown decays, at 2 *
            // deltaTime. forward and leftRight keep their values for when movement resumes.
            upDown = Mathf.Lerp(upDown, 0, 2.0f * Time.deltaTime);
        }
   }

    /// <summary>
    /// Altitude_Calculator passes false while the officer is lowered, and Animation_Handler passes
    /// true after a rescue.
    /// </summary>
    public void functionBrakes(bool factor)
    {
        physicsEnables = factor;

        
    }

    /// <summary>
    /// The direction comes from comparing raw angles and the size from the difference of their
    /// absolute values. A size of 2 up to 7 sets height to plus or minus 0.5, under 2 sets 0, and 7
    /// or more leaves height unchanged. A baseline of 10 and a sample of 15 give a size of 5 and a
    /// height of 0.5.
    /// </summary>
    public void accelY()
    {

        if (sampleValuey > currenty)
        {
            if (Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) >= 2 && Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) < 7)
            {

                height = 0.5f;
                Mathf.Lerp(jsSF.height, -14f, 0.5f * Time.deltaTime);
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) < 2)
            {
                height = 0.0f;
                Mathf.Lerp(jsSF.height, -5.38f, 1.0f * Time.deltaTime);
            }
        }
        if (sampleValuey <= currenty)
        {
            if (Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) >= 2 && Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) < 7)
            {

                height = -0.5f;
                Mathf.Lerp(jsSF.height, 2.3f, 0.5f * Time.deltaTime);
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuey) - Mathf.Abs(currenty)) < 2)
            {
                height = 0.0f;
                Mathf.Lerp(jsSF.height, -5.38f, 1.0f * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Size bands: over 3 and under 5 gives 0.2, 5 up to 7 gives 0.5, 7 or more gives 0.9, and 3 or
    /// less gives 0 with camera angle 0. Because absolute values are compared, a baseline of 5 and
    /// a sample of -5 give size 0 and read as level. On the positive side the 0.2 band leaves
    /// jsSF.angle unchanged, while the negative side sets -10.
    /// </summary>
    public void accelX()
    {
        if (sampleValuex > currentx)
        {
           
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) > 3 && Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) < 5)
            {
                horizontals = 0.2f;
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) >= 5 && Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) < 7)
            {

                horizontals = 0.5f;
                  jsSF.angle = 30f;
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) >= 7)
            {
                    horizontals = 0.9f;
                    jsSF.angle = 30f;
                
            }

            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) <= 3)
            {
                
                horizontals = 0f;
                jsSF.angle = 0f;
            }

        }     
        else if (sampleValuex <= currentx)
        {
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) > 3 && Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) < 5)
            {
                
                horizontals = -0.2f;
                jsSF.angle = -10f;
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) >= 5 && Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) < 7)
            {
                
                horizontals = -0.5f;
                jsSF.angle = -30f;
            }
            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) >= 7)
            {
                
                horizontals = -0.9f;
                jsSF.angle = -30f;
            }

            if (Mathf.Abs(Mathf.Abs(sampleValuex) - Mathf.Abs(currentx)) <= 3)
            {
                
                horizontals = 0f;
                jsSF.angle = 0f;
            }

        }
    }

    /// <summary>
    /// Makes the last sampled angles the new neutral baseline. In button mode sampleValuey is not
    /// refreshed, so currenty takes a stale value.
    /// </summary>
    public void setxy()
    {
        currentx = sampleValuex;
        currenty = sampleValuey;
    }

    /// <summary>
    /// increase_altitude_d and decrease_altitude_d set height to plus or minus 0.5; the two _u
    /// methods return it to 0, so upDown eases back toward hover.
    /// </summary>
    public void increase_altitude_d()
    {
        height = 0.5f;
        Mathf.Lerp(jsSF.height, -14f, 0.5f * Time.deltaTime);

    }
    public void increase_altitude_u()
    {

        height = 0.0f;
        Mathf.Lerp(jsSF.height, -5.38f, 1.0f * Time.deltaTime);
    }

    public void decrease_altitude_d()
    {

        height = -0.5f;
        Mathf.Lerp(jsSF.height, 2.3f, 0.5f * Time.deltaTime);
    }

    public void decrease_altitude_u()
    {
        height = 0.0f;
        Mathf.Lerp(jsSF.height, -5.38f, 1.0f * Time.deltaTime);
    }
}
