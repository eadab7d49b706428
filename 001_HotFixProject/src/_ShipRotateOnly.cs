/*
 * Spins a ship model endlessly in place while a looping sound plays on it. StartAnimation sets up
 * the audio, resets the ship to the origin with a -145 degree yaw on the Ship root, and starts the
 * rotation. Each 10-second, 360-degree linear turn rebuilds itself on completion, and Clear kills
 * the current turn to end the loop.
 */
using DG.Tweening;
using UnityEngine;

public class _ShipRotateOnly
{
    public Transform transform { get; set; }
    private GameObject _ship;
    [SerializeField] private GameObject _shipRoot;
    private AudioSource _audioSource;

    private Tween _rotateTweener;
    private float RotateTime = 10f;

    private Vector3 _rotateValue = new Vector3(0, -145, 0);
    public _ShipRotateOnly(Transform trans)
    {
        transform=trans;
        _shipRoot=transform.Find("Ship").gameObject;
    }
    private void ResetRotation()
    {
        _ship.transform.localPosition = Vector3.zero;
        _shipRoot.transform.localEulerAngles = _rotateValue;
    }

    public void Clear()
    {
        if (_rotateTweener != null)
        {
            _rotateTweener.Kill();
            _rotateTweener = null;
        }
    }

    public void StartAnimation(GameObject ship)
    {
        _ship=ship;
        StartRotateAudio();
        ResetRotation();
        if (_ship!=null)
        {
            ShowShipRotateTween();
        }
    }
//舰船旋转
    private Tween RotateSelf()
    {
        return _shipRoot.transform.DORotate(new Vector3(0, 360, 0), RotateTime, RotateMode.LocalAxisAdd);
    }

    //循环旋转舰船
    private void ShowShipRotateTween()
    {
        if (_rotateTweener != null)
        {
            _rotateTweener.Kill();
            _rotateTweener = null;
        }
        _rotateTweener =RotateSelf().SetEase(Ease.Linear).OnComplete(ShowShipRotateTween);
    }

    private void StartRotateAudio()
    {
        // Reuses an AudioSource already on the ship or adds one, and sets it to loop before
        // playing.
        _audioSource = _ship.GetComponent<AudioSource>();
        if (_audioSource == null)
        {
            _audioSource = _ship.AddComponent<AudioSource>();
        }
        _audioSource.loop = true;
        Game.Instance.AudioManager.PlaySound(_audioSource,76);
    }
}
