/*
 * Sets this object's TextMesh to a fixed message whenever any current touch is in its Ended phase,
 * checked every frame.
 */
using UnityEngine;
public class Toucher : MonoBehaviour {

    public Touch toc;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        for (int i = 0; i < Input.touchCount; i++) 
        {
           
           if (Input.GetTouch(i).phase== TouchPhase.Ended)
            {
                
                this.gameObject.GetComponent<TextMesh>().text = "I am clicked";
            }
            
        }
	}
}
