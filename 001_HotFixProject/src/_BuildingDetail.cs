/*
 * Animates a building's name text and its background image in and out with DOTween. UpdateUI
 * writes the name and sizes the background to the text's preferred width plus 20, at height 42.
 * DoNameTweenStart fades both in while they rise to their original spot from 5 units below.
 * DoNameTweenEnd fades them out while they rise 5 units above it, then hides them. Each call first
 * completes and kills the running sequence, so only one sequence is active at a time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _BuildingDetail {

    public Transform _nameTransform { get; private set; }
    public Transform _bgTransform { get; private set; }

    Image _imgNameBack;
    Text _textName;
    readonly float _fadeTime = 0.3f;
    readonly float _moveDistance = 5f;
    readonly Color _colorClear = new Color(1, 1, 1, 0);
    Tween _tweener;

    Vector3 _originPos;
    Vector3 _startPos;
    Vector3 _endPos;
    /// <summary>
    /// The origin is captured on the first DoNameTweenStart and then fixed. Example: origin y 100
    /// gives a start of 95 and an end of 105.
    /// </summary>
    bool Inited;

    public void UpdateUI(int BuildingType) {
        _textName.text = Cfg.Building.GetBuildingName(BuildingType);
        _imgNameBack.rectTransform.sizeDelta = new Vector2(_textName.preferredWidth + 20, 42);
    }

    public _BuildingDetail(Transform name, Transform bg) {
        _nameTransform = name;
        _bgTransform = bg;
        _imgNameBack = bg.FindImage("Image", true);
        _textName = name.FindText("Text", true);
    }

    public void DoNameTweenStart() {
        if (_tweener != null) {
            // Kill(true) jumps the previous sequence to its end state before the new one begins.
            _tweener.Kill(true);
        }
        if (!Inited) {
            Inited = true;
            _originPos = _nameTransform.localPosition;
            _startPos = _nameTransform.localPosition - Vector3.up * _moveDistance;
            _endPos = _nameTransform.localPosition + Vector3.up * _moveDistance;
        }

        _nameTransform.gameObject.SetActive(true);
        _bgTransform.gameObject.SetActive(true);

        _nameTransform.localPosition = _startPos;
        // The background is moved to the name's positions, not to positions of its own.
        _bgTransform.localPosition = _startPos;
        _textName.color = _colorClear;
        _imgNameBack.color = _colorClear;

        Sequence s = DOTween.Sequence();
        s.Join(_textName.DOFade(1, _fadeTime));
        s.Join(_imgNameBack.DOFade(1, _fadeTime));
        s.Join(_nameTransform.DOLocalMoveY(_originPos.y, _fadeTime));
        s.Join(_bgTransform.DOLocalMoveY(_originPos.y, _fadeTime));
        // Forces the exact final colours and releases the tween reference.
        s.OnComplete(() => {
            _textName.color = Color.white;
            _imgNameBack.color = Color.white;
            _tweener = null;
        });

        _tweener = s;
    }

    public void DoNameTweenEnd() {
        if (_tweener != null) {
            _tweener.Kill(true);
        }

        _nameTransform.gameObject.SetActive(true);
        _bgTransform.gameObject.SetActive(true);

        _nameTransform.localPosition = _originPos;
        _bgTransform.localPosition = _originPos;
        _textName.color = Color.white;
        _imgNameBack.color = Color.white;

        Sequence s = DOTween.Sequence();
        s.Join(_textName.DOFade(0, _fadeTime));
        s.Join(_imgNameBack.DOFade(0, _fadeTime));
        s.Join(_nameTransform.DOLocalMoveY(_endPos.y, _fadeTime));
        s.Join(_bgTransform.DOLocalMoveY(_endPos.y, _fadeTime));
        // When the fade-out finishes, both objects are hidden so they stay invisible until the
        // next DoNameTweenStart.
        s.OnComplete(() => {
            _textName.color = _colorClear;
            _imgNameBack.color = _colorClear;
            _nameTransform.gameObject.SetActive(false);
            _bgTransform.gameObject.SetActive(false);
            _tweener = null;
        });

        _tweener = s;
    }

    public void StopTween() {
        if (_tweener != null) {
            _tweener.Kill(true);
        }
    }
}
