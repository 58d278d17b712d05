/*
 * Sets the screen sleep timeout to never when the component starts, so the display does not turn
 * off from inactivity.
 */
using UnityEngine;

public class NeverSleep : MonoBehaviour {

    void Start () 
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void Update () 
	{
	
	}
}
