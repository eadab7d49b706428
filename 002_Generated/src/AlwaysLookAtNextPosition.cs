using UnityEngine;

public class AlwaysLookAtNextPosition : MonoBehaviour
{
	private Vector3		_lastPosition;
	private Transform	_transform;

	// init
	private void OnEnable()
	{
		// Use OnEnable instead of Awake for use with pooling
		_lastPosition = transform.position;
	}
	
	private void Awake()
	{
		// Use Awake so that _transform is set before OnEnable
		_transform = transform;
	}
	
	// loop
	public void Update()
	{
		Vector3 selfPosition = _transform.position;

		// Unmoved this frame, so there is no direction to face.
		if (_lastPosition == selfPosition)
			return;
		
		// LookAt takes a world point, so aim one step ahead: moving (0,0,0) to (1,0,0) looks at
		// (2,0,0).
		Vector3 dir = selfPosition + selfPosition - _lastPosition;
		_transform.LookAt(dir);
		
		_lastPosition = selfPosition;
	}
	
	// reset
	public void Reset()
	{
		if (_transform)
			_lastPosition = _transform.position;
	}
}
