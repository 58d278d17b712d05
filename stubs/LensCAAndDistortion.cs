// Stand-in for the lens image effect on the camera, which is not here: it only holds the values
// that the effect would draw with while enabled.
using UnityEngine;

public class LensCAAndDistortion : MonoBehaviour
{
	public float BarrelDistortion;
	public float RedCyan;
	public float GreenMagenta;
	public float BlueYellow;
}
