/*
 * Holds a pirate ship's Animator disabled and re-enables it after a random delay of up to 0.5 s,
 * so that several pirates start their animations out of step.
 */
using UnityEngine;
using DG.Tweening;

public class _PirateAnimDelay{
        
    Transform _transform;
    GameObject _ship;

    float delay;
    float lastShowTime;

    Animator _animator;

    public void Init(Transform transform)
    {
        _transform = transform;
        _ship = _transform.GetChild(0).gameObject;
        delay = Random.Range(0f, 0.5f);
        _transform.DOKill();
        _animator = _ship.GetComponentInChildren<Animator>();
        StopAnimator();     
    }

    public void PlayAnimator()
    {
        // The tween to z 0 serves as the delay timer. StopAnimator kills it, so a stop cancels any
        // pending start.
        _transform.DOLocalMoveZ(0, delay).OnComplete(() => {
          
            _animator.enabled = true;
        });
    }

    public void StopAnimator()
    {
        _transform.DOKill();
        _animator.enabled = false;

    }


}
