/*
 * Draws a row of bar columns from a value history: AddValue pushes a value in at the front, and
 * every updateInterval Update sets each column's height and colour from the value at the same
 * index, so the bars follow the history only at that rate.
 */
using UnityEngine;

public class HistoryDetector : MonoBehaviour {

	public GameObject[] historyColumns;
	public float[] historyValues;
	public float updateInterval;
	private float updateTimer = 0;
	public float columnMaxScaleY;
	public Color colorMax;
	public Color colorMin;


	void Start () {
		foreach(GameObject go in historyColumns)
		{
			go.transform.localScale = new Vector3(go.transform.localScale.x, 0, go.transform.localScale.z);
		}
		// Sized to match the columns, replacing any values set in the inspector, so index i always
		// belongs to column i.
		historyValues = new float[historyColumns.Length];
	}
	
	void Update () {
		updateTimer += Time.deltaTime;
		if (updateTimer >= updateInterval)
		{
			int counter = 0;
			foreach(GameObject go in historyColumns)
			{
				float historyValue = historyValues[counter];
				counter++;
				// Height is columnMaxScaleY times the value, so values from 0 to 1 fill the range
				// from empty to full height.
				go.transform.localScale = new Vector3(go.transform.localScale.x, columnMaxScaleY * historyValue, go.transform.localScale.z);
				// Squaring keeps low values near colorMin, e.g. 0.5 becomes 0.25 before the lerp,
				// while 1 still reaches colorMax.
				float easedHistory = historyValue * historyValue;
				Color lerped = Color.Lerp(colorMin, colorMax, easedHistory);
				go.GetComponent<UISprite>().color = lerped;
			}
			updateTimer = 0;
		}
	}

	/// <summary>
	/// Shifts every entry one place toward the end, dropping the oldest, then writes the new value
	/// at index 0.
	/// </summary>
	public void AddValue(float _history)
	{
		for (int i = (historyValues.Length - 1); i >= 1; i--)
		{
			historyValues[i] = historyValues[i - 1];
		}
		historyValues[0] = _history;
	}

}
