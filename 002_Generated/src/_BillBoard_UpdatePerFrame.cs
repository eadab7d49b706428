/*
 * Turns this object toward the camera that was main at Start, every frame, either by copying its
 * rotation, looking at it, or facing it with the y or x offset dropped.
 */
using UnityEngine;

public class _BillBoard_UpdatePerFrame : MonoBehaviour {

	public enum BillBoardType {
		ByRotation,
		ByMove,
		ByMoveIgnoreY,
		ByMoveIgnoreX
	}

	public BillBoardType Type = BillBoardType.ByRotation;

	private Transform _transform;
	private Transform _cameraTransform;
	private Vector3 _tmpVector;

	// Use this for initialization
	void Start () {
		_transform = transform;
		_cameraTransform = Camera.main.transform;
	}

	void billboard_1() {
		_transform.rotation = _cameraTransform.rotation;
		// Copying the camera rotation points this object's forward away from the camera; the 180
		// degree turn about its own up axis makes it face the camera.
		_transform.Rotate(Vector3.up, 180);
	}

	void billboard_2() {
		_transform.LookAt(_cameraTransform.position);
	}

	void billboard_3() {
		_tmpVector.Set(transform.position.x - _cameraTransform.position.x, 0, transform.position.z - _cameraTransform.position.z);
		_transform.forward = -_tmpVector;
	}

	void billboard_4() {
		_tmpVector.Set(0, transform.position.y - _cameraTransform.position.y, transform.position.z - _cameraTransform.position.z);
		_transform.forward = -_tmpVector;
	}
	
	// Update is called once per frame
	void Update () {
		switch (Type) {
			case BillBoardType.ByRotation:
				billboard_1();
				break;
			case BillBoardType.ByMove:
				billboard_2();
				break;
			case BillBoardType.ByMoveIgnoreY:
				billboard_3();
				break;
			case BillBoardType.ByMoveIgnoreX:
				billboard_4();
				break;
		}
	}
}
