/*
 * Animates a UI Text from one number to another over a set duration, then shows the exact target
 * and runs an optional callback. Setting numbers starts the run, while setting a string or calling
 * Pause stops it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 计数的文本
/// </summary>
public class _TextCountNum : MonoBehaviour 
{
	private Text _text;
	private bool _enableUpdate;
	private long _targetNum;
	private long _originNum;

	private long _dNum;						//显示去的数字

	private float _durTime;
	private float _valueTime;
	private string _numDesc;
	private System.Action _endCallback;
	
	void Awake()
	{
		_text = GetComponent<Text>();
	}

	public void Set(string str)
	{
		_text.text = str;
		Pause();
	}

	public void Set(long originNum, long targetNum, float durTime = 1, string numDesc = "{0}", System.Action endCallBack = null)
	{
		_originNum = originNum;
		_targetNum = targetNum;
		_valueTime = 0f;
		_durTime = durTime;
		_numDesc = numDesc;
		_endCallback = endCallBack;
		
		Act();
	}

	public void Act()
	{
		_enableUpdate = true;
	}

	public void Pause()
	{
		_enableUpdate = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_enableUpdate)
		{
			// The fraction is capped at 1 and the cast truncates, so origin 0, target 100,
			// duration 1 and 0.25 seconds elapsed shows 25.
			this._dNum = _originNum + (long)(Mathf.Min(1f, _valueTime / (float)_durTime) * (float)(_targetNum - _originNum));
			
			if(_valueTime >= _durTime)
			{
				// Writing the target itself keeps truncation from leaving the final text short.
				_text.text = string.Format(_numDesc, _targetNum);
				Pause();
				if(_endCallback != null)
				{
					_endCallback();
				}
			}
			else
			{
				_text.text = string.Format(_numDesc, _dNum);
			}
			
			// Time advances after drawing, so the first frame shows the origin.
			this._valueTime += Time.deltaTime;
		}
	}
}
