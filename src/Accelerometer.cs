using UnityEngine;

/// <summary>
/// Drives one column's Y scale from the absolute value of a single accelerometer or compass axis,
/// read every frame.
/// </summary>
public class Accelerometer : MonoBehaviour 
{
	// The column we modify
	GameObject column;

	// Is it the compass or the accelerometer 
	public bool isCompass;

	// Track X / Y / Z
	public bool trackX;
	/// <summary>
	/// Only the first enabled axis is used, checked in X, Y, Z order; with none set, value keeps
	/// its last reading.
	/// </summary>
	public bool trackY;
	public bool trackZ;

	// The maximum size of column on Y axis
	public float maxScaleY;

	// Multiplier on value
	public float multiplier;

	// Value
	private float value;

	// Start is called before the first frame update
	void Start () 
	{
		column = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Check for Accelerometer availability - only in Mobile awailable
		if (SystemInfo.supportsAccelerometer) 
		{
			// Hold on track
			if (trackX) 
			{
				// Check if it's the compass or the accelerometer and get value from it
				if (isCompass) 
				{
					value = Input.compass.rawVector.x;
				}
				else 
				{
					value = Input.acceleration.x;
				}
			}
			else if (trackY) 
			{
				// Check if it's the compass or the accelerometer and get value from it
				if (isCompass) 
				{
					value = Input.compass.rawVector.y;
				}
				else 
				{
					value = Input.acceleration.y;
				}
			}
			else if (trackZ) 
			{
				// Check if it's the compass or the accelerometer and get value from it
				if (isCompass) 
				{
					value = Input.compass.rawVector.z;
				}
				else 
				{
					value = Input.acceleration.z;
				}
			}

			// No negative values
			if (value < 0) 
			{
				// Tilt or field in either direction grows the column, so -0.5 and 0.5 give the
				// same height.
				value *= -1;
			}

			// Multiply value
			value *= multiplier;
						
			// Clamp value between upper and lower bounds
			value = Mathf.Clamp (value, 0f, maxScaleY);
					
			// Apply it on Y scale of column
			column.transform.localScale = new Vector3 (column.transform.localScale.x, value, column.transform.localScale.z);
		}
		else 
		{
			// Without an accelerometer the column and this script are removed, so desktop runs
			// show no column.
			Destroy (column);
			Destroy (this);
		}
			
	}
}
