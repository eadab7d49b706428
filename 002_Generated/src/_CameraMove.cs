/*
 * Drags with the left mouse button, ignoring input over UI: Move mode slides the camera along its
 * right axis and its ground-flattened forward axis, Rotate mode turns _parent about its up axis.
 * ResetRotate tweens _parent back to zero over one second.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class _CameraMove : MonoBehaviour {
    enum CameraMode
    {
        Move,
        Rotate
    }

    [SerializeField]
    CameraMode _mode;

    [TooltipAttribute("相机移动灵敏度，越小越灵敏")]
    public float Sen = 5;

    [SerializeField]
    Transform _cameraTransform;
    [SerializeField]
    float _autoRotateSpeed;

    [SerializeField]
    float _rotateSpeed=10;

    [SerializeField]
    Transform _parent;

    bool _touching;

    Vector3 _lastPosition;

    EventSystem _eventSystem;

    public event System.Action TouchDown;
    public event System.Action TouchUp;
    public event System.Action TouchMove;

    protected virtual void OnTouchDown()
    {
        if (null != TouchDown) TouchDown();
    }

    protected virtual void OnTouchUp()
    {
        if (null != TouchUp) TouchUp();
    }



    // Use this for initialization
    void Start () {
        _eventSystem = EventSystem.current;

	    if(null==_cameraTransform)
	    {
		    _cameraTransform=transform;
	    }
    }

	// Update is called once per frame
	void LateUpdate () {
	    if(null!=_eventSystem && _eventSystem.IsPointerOverGameObject()) 
	    {
		    // Clearing _touching here ends a drag that moves onto UI without raising TouchUp.
		    _touching=false;
		    return;
	    }

	    if(Input.GetMouseButtonDown(0)) {
		    _touching=true;
		    _lastPosition=Input.mousePosition;
		    OnTouchDown();
	    } else if(Input.GetMouseButtonUp(0)) {
		    _touching=false;
		    OnTouchUp();
	    } else if(_touching) {
		    OnTouchMove();
	    }
	}

    void OnTouchMove()
    {
        if (CameraMode.Move == _mode)
            DoMove();
        else
            Rotate();

        if(null!=TouchMove)
            TouchMove();
    }

    void Rotate()
    {
        var offset = Input.mousePosition - _lastPosition;
        _lastPosition = Input.mousePosition;
        float xAngle = offset.x;
        // Example: a 50-pixel drag with _rotateSpeed 10 turns 5 degrees.
        float val = xAngle * _rotateSpeed / 100;
        DoRotate(val);
    }

    void DoRotate(float angle)
    {
        _parent.Rotate(Vector3.up, angle);
    }

    void DoMove()
    {
        var offset=Input.mousePosition-_lastPosition;
	    // Sen divides pixels: with Sen 5, a 100-pixel drag moves 20 units.
	    var x=offset.x/Sen;
	    var z=offset.y/Sen;
	    _lastPosition=Input.mousePosition;

	    var tmp=_cameraTransform.position;
	    // Both offsets are subtracted, so the scene follows the pointer.
	    tmp-=_cameraTransform.right*x;
	    var tmp2=_cameraTransform.forward*z;
	    tmp2.y=0; //去除前后方向的偏上或向下
	    tmp-=tmp2;
	    _cameraTransform.position=tmp;
    }

    public void ResetRotate()
    {
        _parent.DOLocalRotate(Vector3.zero, 1).SetEase(Ease.InOutSine);
    }

    public void StopRotate()
    {
        _parent.DOKill();
    }
}
