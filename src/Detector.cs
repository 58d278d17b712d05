using UnityEngine;

// Visualizes the ghost strength as columns and an average line
public class Detector : MonoBehaviour 
{

	/// <summary>
	/// detectorStrengths needs at least as many labels as detectorColumns.
	/// </summary>
	public GameObject[] detectorColumns;
	public UILabel[] detectorStrengths;

	public FPSController fpsController;


	// How often do we update the columns?
	public float updateInterval;
	public float updateIntervalNormal;
	public float updateIntervalEnergySaving;
	private float updateTimer;

	// How high will the columns grow?
	public float columnMaxScaleY;

	// How much do the different columns vary?
	[Tooltip("How much do the different columns vary?")]
	public float strengthVariation;

	// Colors
	public Color colorMax;
	public Color colorMin;

	// Line
	public UISprite lineAverage;
	public float averageLineTopY;
	public float averageLineBottomY;
	public UILabel labelAverage;
	float averageStrength;
	
	// History Box 
	public GameObject historyBox;

	float _measurementsHistoryTotal;
	int measurementsCounter;
	// How many measurements before sending to history box
	[Tooltip("How many measurements before sending it over to history?")]
	public int measurementsHistory = 5;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Check energy saving mode
		if (fpsController.energySaving) 
		{
			updateInterval = updateIntervalEnergySaving;
		} 
		else 
		{
			updateInterval = updateIntervalNormal;
		}

		// Only fluctuate certain amounts of times per second
		updateTimer += Time.deltaTime;
		if (updateTimer >= updateInterval) 
		{
			// Sum of all column strengths
			float averageStrengthTotal = 0;

			// Go through all columns
			int i = 0;
			foreach (GameObject obj in detectorColumns) 
			{
				// Get column value randomly around master ghost strength
				float objStrength = Mathf.Clamp (GhostController.get.ghostStrength + Random.Range (-strengthVariation, strengthVariation), 0.01f, 1f);

				// Show values 
				detectorStrengths [i].text = "" + objStrength;
				i++;

				// Apply variable as scale
				obj.transform.localScale = new Vector3 (obj.transform.localScale.x, columnMaxScaleY * (objStrength), obj.transform.localScale.z);

				// Colorize depending on scale
				
				float newSize = (objStrength) * (objStrength);
				Color lerpedColor = Color.Lerp(colorMin, colorMax, newSize);
				obj.GetComponent<UISprite>().color = lerpedColor;

				// Calculate average
				averageStrengthTotal += objStrength;


			}

			// Average over all columns
			averageStrength = averageStrengthTotal / detectorColumns.Length;

			// Send to history box
			_measurementsHistoryTotal = _measurementsHistoryTotal + averageStrength;
			measurementsCounter ++;

			// Every measurementsHistory refreshes, their mean goes to the history, e.g. 5
			// refreshes of 0.4 send 0.4.
			if (measurementsCounter >= measurementsHistory) 
			{
				// Send averaged value
				historyBox.GetComponent<HistoryDetector> ().AddValue (_measurementsHistoryTotal / measurementsHistory);

				// Empty measurements
				_measurementsHistoryTotal = 0;
				measurementsCounter = 0;

			}

			// Show number
			labelAverage.text = "" + averageStrength;
			// Line target is a linear map from bottom to top, e.g. bottom -100, top 100, strength
			// 0.25 gives -50.
			float height = (-1 * averageLineBottomY + averageLineTopY )* averageStrength;


			// Moves 5 percent of the way per refresh, so the line eases towards the average
			// instead of jumping.
			float newPosY = Mathf.Lerp (lineAverage.transform.localPosition.y, averageLineBottomY + height, 0.05f);
			
			lineAverage.transform.localPosition = new Vector3(lineAverage.transform.localPosition.x, newPosY, lineAverage.transform.localPosition.z);
						
			updateTimer = 0;
		}
	}
}
