using UnityEngine;

public class StageNumberIndex : MonoBehaviour 
{
	/// <summary>
	/// Stage number held by a level-selection button.
	/// </summary>
	public int 		_stageNumber;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
