/*
 * Turns screen touches into vertical control and tints the on-screen buttons while they are
 * pressed. Each frame, every touch is cast as a ray from this object's camera, and the collider it
 * hits is matched by name against "up", "down" and "boundries". Pressing a button changes the
 * vertical field on ParentHingeJoint's Helicopter_Physics component and sets that button's sprite
 * alpha to 0.3. Lifting the finger, or sliding it onto "boundries", sets vertical to 0 and
 * restores full alpha. altitudeReset restores both alphas without touching vertical.
 */
using UnityEngine;

public class Controls : MonoBehaviour {

	public Ray ray;
		private RaycastHit hit;
		
		/// <summary>
		/// Must carry a Helicopter_Physics component, since each press or release looks it up with
		/// GetComponent.
		/// </summary>
		public GameObject ParentHingeJoint; 
		/// <summary>
		/// Each button's colour is read and written through its collider's GameObject as well as
		/// its own, so up and down need both a collider and a SpriteRenderer.
		/// </summary>
		public GameObject up;
		public GameObject down; 
		void Start () 
		{
		}
	
	// Update is called once per frame
	void Update () 
	{                      for (int i = 0; i < Input.touchCount; ++i)
	                       {
			               Touch touch = Input.GetTouch(i);
		
				           ray = camera.ScreenPointToRay(touch.position);
				           
				           // A touch whose ray hits no collider is skipped for that frame, so its
				           // phase change has no effect.
				           if(Physics.Raycast(ray,out hit))
		                    {
			
			                       if(touch.phase == TouchPhase.Began)
			                       {
				
				                           if(hit.collider.name =="up")
				                       
				                               {
							                      // Each Began touch on up raises vertical by one, for
							                      // example from 0 to 1 and then to 2 on a second
							                      // press, while down assigns -1 outright.
							                      ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical++ ;
							
				                                  // Only the alpha changes. Red, green and blue are
				                                  // copied from the current colour, so 0.3 just dims
				                                  // the button.
				                                  up.gameObject.GetComponent<SpriteRenderer>().color= new Color(up.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              up.collider.gameObject.GetComponent<SpriteRenderer>().color.g, up.collider.gameObject.GetComponent<SpriteRenderer>().color.b,0.3f);
							
                                             	  }          
			                       
			                                  if(hit.collider.name =="down")
			                       
				                              {
						                      ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical = -1;
							
				                                  down.collider.gameObject.GetComponent<SpriteRenderer>().color= new Color(down.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              down.collider.gameObject.GetComponent<SpriteRenderer>().color.g, down.collider.gameObject.GetComponent<SpriteRenderer>().color.b,0.3f);
							
                                   
				                              }
			                           }
			                       
				                       // Dragging a finger onto the "boundries" collider releases
				                       // both buttons at once.
				                       if(touch.phase == TouchPhase.Moved && hit.collider.name =="boundries")
				                       {
					                  ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical =0;
					                   up.gameObject.GetComponent<SpriteRenderer>().color= new Color(up.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              up.collider.gameObject.GetComponent<SpriteRenderer>().color.g, up.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
					                    ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical =0;
				                        down.collider.gameObject.GetComponent<SpriteRenderer>().color= new Color(down.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              down.collider.gameObject.GetComponent<SpriteRenderer>().color.g, down.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
				                       }
				
				                       // Canceled is handled like Ended, so a touch the system
				                       // interrupts still releases the button.
				                       if(touch.phase == TouchPhase.Ended|| touch.phase == TouchPhase.Canceled)
			                           {
			 
				                            // The release is matched against the collider under
				                            // the finger at that moment, not the button the touch
				                            // began on.
				                            if(hit.collider.name =="up")
				                            {
						                   ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical =0;
											   up.gameObject.GetComponent<SpriteRenderer>().color= new Color(up.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              up.collider.gameObject.GetComponent<SpriteRenderer>().color.g, up.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
				                            }
				                            if(hit.collider.name =="down")
				                            {
					
					                    ParentHingeJoint.GetComponent<Helicopter_Physics>().vertical =0;
				                        down.collider.gameObject.GetComponent<SpriteRenderer>().color= new Color(down.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              down.collider.gameObject.GetComponent<SpriteRenderer>().color.g, down.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
				                                }
			                            }
			 			
		                                                   }//if(Physics.Raycast(ray,out hit))
	                       }
	}
	/// <summary>
	/// Only resets the tint of both buttons to alpha 1; vertical is left as it is.
	/// </summary>
	public void altitudeReset()
	{
		up.gameObject.GetComponent<SpriteRenderer>().color= new Color(up.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              up.collider.gameObject.GetComponent<SpriteRenderer>().color.g, up.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
		
		down.collider.gameObject.GetComponent<SpriteRenderer>().color= new Color(down.gameObject.GetComponent<SpriteRenderer>().color.r,
					                              down.collider.gameObject.GetComponent<SpriteRenderer>().color.g, down.collider.gameObject.GetComponent<SpriteRenderer>().color.b,1f);
	}
}
