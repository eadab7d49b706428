/*
 * Lays out pooled light objects along the line from start to end, spaced by dis, and creates new
 * ones only when the pool runs short.
 */
using System.Collections.Generic;
using UnityEngine;

public class _FleetLine : MonoBehaviour
{
	[SerializeField]
	private _LightPotRunner _ligthPot;
	[SerializeField]
	private Transform _lineRoot;
	[SerializeField]
	private float dis;

	public List<_LightPotRunner> _lightPotList = new List<_LightPotRunner>();	
	
	public void SetVisible(bool x)
	{
		gameObject.SetActive(x);
	}

	public void SetPath(Vector3 pend , Vector3 pstart)  
	{ 
		// Hides every pooled item first, so extras left over from a longer earlier path stay
		// hidden.
		for (int i = 0; i < _lightPotList.Count; i++)
		{
			_lightPotList[i].gameObject.SetActive(false);
		}

		float mag = Vector3.Distance(pstart, pend);
		// For example, a distance of 10 with dis 3 gives 3 items at offsets 0, 3 and 6.
		for (int i = 0; i < Mathf.FloorToInt((mag)/dis); i++)
		{
			_LightPotRunner ligth;
			if(i >= _lightPotList.Count)
			{
				ligth = Instantiate <GameObject>(_ligthPot.gameObject) . GetComponent <_LightPotRunner> ();
				ligth.transform.SetParent(_lineRoot);
				_lightPotList.Add(ligth);
			}

			// Only x and z are passed, so height is ignored.
			_lightPotList[i].RunBabyRun(new Vector2(pstart.x, pstart.z), new Vector2(pend.x, pend.z), (float)i * dis);
			_lightPotList[i].gameObject.SetActive(true);
		}
		
	}

}
