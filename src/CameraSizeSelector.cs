/*
 * Picks the UI camera's orthographic size from a table of known screen resolutions. Start runs the
 * lookup once; with DebugMode set, Update repeats it every frame so inspector edits to the table
 * apply live, and Update always mirrors the camera's size into cameraSizeCurrent. Each lookup
 * first copies the inspector fields into the resolution array, then scans for an exact width and
 * height match, falling back to cameraSizeDefault when none fits.
 */
using UnityEngine;
	
public class CameraSizeSelector : MonoBehaviour 
{

	// Set true on device debugging
	[Tooltip("Debug Mode will be ignore, when app goes to production, so you can leave it on.")]
	public bool DebugMode;

	/// <summary>
	/// Copied from Screen on every lookup for display; the matching reads Screen directly, not
	/// these fields.
	/// </summary>
	[Header ("Runtime Values")]
	public int screenWidth;
	public int screenHeight;

	[Tooltip("The current camera Size, depending on resolution")]
	public float cameraSizeCurrent;
	/// <summary>
	/// True after a lookup found no entry; cleared only by a matching lookup with DebugMode on
	/// outside a development build.
	/// </summary>
	public bool cameraSizeDefaultSet;

	// Common variables for all resolutions
	public Camera uiCamera;
	/// <summary>
	/// Must equal the number of slots FillArray assigns, 0 to 37; both the array and the scan loop
	/// are sized by it.
	/// </summary>
	const int resCount = 38;

	/// <summary>
	/// Each entry holds width in x, height in y and orthographic size in z, narrower side first, so
	/// a landscape screen matches no entry and gets the default.
	/// </summary>
	[Header ("iOS devices (X,Y,Size)")]
	public Vector3 IphoneSE = new Vector3 (640f, 1136f, 0.79f);
	public Vector3 Iphone5 = new Vector3 (640f, 1136f, 0.79f);
	public Vector3 Iphone7 = new Vector3 (750f, 1134f, 0.79f);
	public Vector3 Iphone7Plus = new Vector3 (1242f, 2208f, 0.79f);
	public Vector3 IPadMini = new Vector3 (1536f, 2048f, 0.79f);
	public Vector3 IPadAir = new Vector3 (1536f, 2048f, 0.79f);
	public Vector3 IPadPro = new Vector3 (2048f, 2732f, 0.79f);
	public Vector3 Iphone4 = new Vector3 (640f, 960f, 0.79f);
	public Vector3 Iphone3 = new Vector3 (320f, 480f, 0.79f);

	[Header ("Android / other devices")]
	public Vector3 QVGA = new Vector3 (240f, 320f, 0.79f);
	public Vector3 QVGAHD = new Vector3 (480f, 640f, 0.79f);
	public Vector3 WQVGA400 = new Vector3 (240f, 400f, 0.79f);
	public Vector3 WQVGA432 = new Vector3 (240f, 432f, 0.79f);
	public Vector3 HVGA = new Vector3 (320f, 480f, 0.79f);
	/// <summary>
	/// Shares 480x800 with WQVGA800 at a later index, so on that screen the later entry's 0.79 is
	/// applied instead of 0.82.
	/// </summary>
	public Vector3 WVGA800 = new Vector3 (480f, 800f, 0.82f);
	public Vector3 WVGA854 = new Vector3 (480f, 854f, 0.86f);
	public Vector3 HDPI_NORM_1 = new Vector3 (600f, 1024f, 0.79f);
	public Vector3 XHDPI_NORM_1 = new Vector3 (640f, 960f, 0.79f);
	public Vector3 WQVGA800 = new Vector3 (480f, 800f, 0.79f);
	public Vector3 WQVGA854 = new Vector3 (480f, 854f, 0.79f);
	/// <summary>
	/// Three entries use 600x1024; the last of them, LDPI_XL_1, decides the size, giving 0.79
	/// rather than this 0.83.
	/// </summary>
	public Vector3 MDPI_LRG_1 = new Vector3 (600f, 1024f, 0.83f);
	public Vector3 LDPI_XL_1 = new Vector3 (600f, 1024f, 0.79f);
	public Vector3 WXGA = new Vector3 (800f, 1280f, 0.79f);
	public Vector3 MDPI_XL_1 = new Vector3 (768f, 1024f, 0.79f);
	public Vector3 MDPI_XL_2 = new Vector3 (768f, 1280f, 0.79f);
	public Vector3 HDPI_XL_1 = new Vector3 (1152f, 1536f, 0.79f);
	public Vector3 HDPI_XL_2 = new Vector3 (1152f, 1920f, 0.79f);
	public Vector3 HDPI_XL_3 = new Vector3 (1200f, 1920f, 0.79f);
	public Vector3 FULLHD = new Vector3 (1080f, 1920f, 0.85f);
	public Vector3 XHDPI_XL_1 = new Vector3 (1536f, 2048f, 0.79f);
	public Vector3 XHDPI_XL_2 = new Vector3 (1536f, 2560f, 0.79f);
	public Vector3 XHDPI_XL_3 = new Vector3 (1600f, 2560f, 0.79f);
	public Vector3 RES540x960 = new Vector3 (540f, 960f, 0.87f);
	public Vector3 RES600x976 = new Vector3 (600f, 976f, 0.87f);
	public Vector3 RES800x1232 = new Vector3 (800f, 1232f, 0.87f);
	public Vector3 RES1440x2960 = new Vector3 (1440f, 2960f, 1.02f);
	
	public Vector3 RES1440x2560 = new Vector3 (1440f, 2560f, 1.02f);
	public Vector3 RES1080x2220 = new Vector3 (1080f, 2220f, 1.02f);

	// Fallback size for resolutions not in the list
	public float cameraSizeDefault = 1f;
	
	// Array of resulutions
	private Vector3[] resolutions = new Vector3[resCount];

	// Use this for initialization
	void Start () 
	{
		// update camera
		UpdateCamera ();
		
	}

	/// <summary>
	/// Rebuilt on every lookup so that changes to the public fields reach the array.
	/// </summary>
	void FillArray()
	{
		// iOS devices
		resolutions[0] = IphoneSE;
			resolutions[1] = Iphone5;
		resolutions[2] = Iphone7;
		resolutions[3] = Iphone7Plus;
		resolutions[4] = IPadMini;
		resolutions[5] = IPadAir;
		resolutions[6] = IPadPro;
		resolutions[7] = Iphone4;
		resolutions[8] = Iphone3;

		// Android / other devices
		resolutions[9] = QVGA;
		resolutions[10] = QVGAHD;
		resolutions[11] = WQVGA400;
		resolutions[12] = WQVGA432;
		resolutions[13] = HVGA;
		resolutions[14] = WVGA800;
		resolutions[15] = WVGA854;
		resolutions[16] = HDPI_NORM_1;
		resolutions[17] = XHDPI_NORM_1;
		resolutions[18] = WQVGA800;
		resolutions[19] = WQVGA854;
		resolutions[20] = MDPI_LRG_1;
		resolutions[21] = LDPI_XL_1;
		resolutions[22] = WXGA;
		resolutions[23] = MDPI_XL_1;
		resolutions[24] = MDPI_XL_2;
		resolutions[25] = HDPI_XL_1;
		resolutions[26] = HDPI_XL_2;
		resolutions[27] = HDPI_XL_3;
		resolutions[28] = FULLHD;
		resolutions[29] = XHDPI_XL_1;
		resolutions[30] = XHDPI_XL_2;
		resolutions[31] = XHDPI_XL_3;
		resolutions[32] = RES540x960;
		resolutions[33] = RES600x976;
		resolutions[34] = RES800x1232;
		resolutions[35] = RES1440x2960;
		resolutions[36] = RES1440x2560;
		resolutions[37] = RES1080x2220;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Update At Runtime in Devleopment
		if (DebugMode) 
		{
			UpdateCamera ();
		}
	
		// Show current camera size
		cameraSizeCurrent = uiCamera.orthographicSize;
	}

	void UpdateCamera()
	{
		// Fill array with resolution values
		FillArray ();
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		bool foundResolution = false;
		
		// The scan does not stop at the first hit, so when several entries match, the one with the
		// highest index sets the size.
		for (int i = 0; i < resCount; i++) 
		{
			// Exact comparison of the integer pixel sizes against the float table values; a screen
			// even one pixel off is not matched.
			if (Screen.width  == resolutions [i].x && Screen.height == resolutions [i].y) 
			{
				uiCamera.orthographicSize = resolutions [i].z;
				foundResolution = true;
			}
		}

		if (DebugMode && Debug.isDebugBuild) 
		{
			// In DebugMode on a development build an unlisted resolution keeps whatever size the
			// camera already had.
			return;
		}
		
		// Not found information off-list, take default settings
		if (!foundResolution) 
		{
			uiCamera.orthographicSize = cameraSizeDefault;
			cameraSizeDefaultSet = true;
		}
		else if (DebugMode) 
		{
			cameraSizeDefaultSet = false;
		}
	}
}
