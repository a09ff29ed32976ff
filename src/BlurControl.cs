using UnityEngine;

/// <summary>
/// Changes a material's blur size with the Up and Down buttons and shows the value.
/// </summary>
public class BlurControl : MonoBehaviour
{
	private float value ;
	
	//We set it to 0
	void Start ()
	{
		value = 0.0f;
		transform.renderer.material.SetFloat("_blurSizeXY", value);
	}
	
	//Increment up or down to change blur value 
	void Update ()
	{
		if(Input.GetButton("Up"))
		{
			// Rises one unit per second held, capped at 20.
			value = value + Time.deltaTime;
			if (value > 20.0f){
				value = 20.0f;
			}
			transform.renderer.material.SetFloat("_blurSizeXY", value);
		}
		else if(Input.GetButton("Down"))
		{
			// Falls one unit per second, clamped at 0.
			value =(value - Time.deltaTime)%20.0f;
			if(value <0.0f)
			{
				value = 0.0f;
			}
			transform.renderer.material.SetFloat("_blurSizeXY", value);
		}
	}
	
	//Some info to the user
	void OnGUI(){
		GUI.TextArea(new Rect(10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\nCurrent value: " + value);	
	}
}
