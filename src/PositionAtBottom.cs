/*
 * Every frame, and also in the editor, puts the bottom object at x 0 and y minus half of the
 * UIRoot's activeHeight, e.g. activeHeight 1280 gives y -640.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PositionAtBottom : MonoBehaviour {

	public GameObject bottom;
	public UIRoot uiRoot;

	void Start () 
	{
	
	}

	[ExecuteInEditMode]
	void Update () 
	{
		bottom.transform.localPosition = new Vector3 (0f, -1 * (uiRoot.activeHeight / 2), 0f);
	}
}
