/*
 * At Start, registers each axis set in the inspector with bTouch, pairing a negative and a
 * positive key name under one axis name.
 */
using UnityEngine;

public class bTouchAxis : MonoBehaviour {
	
	
	public AxesClass[] Axes;
	
	void Start()
	{
		for(int i = 0; i < Axes.Length; i++)
		{
			// Arguments go negative key, positive key, then axis name.
			bTouch.SetAxis(Axes[i].KeyNegative, Axes[i].KeyPositive, Axes[i].KeyAxis);
		}
	}
	
	
	[System.Serializable]
	public class AxesClass{
		
		public string KeyAxis;
		public string KeyPositive;
		public string KeyNegative;
	}
	
		
}
