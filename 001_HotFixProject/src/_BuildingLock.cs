/*
 * Shows a locked building's label. The constructor finds the lock icon, the name background and
 * the text. UpdateUI writes the name, scales the lock icon to 1.1 and sizes the background to the
 * text's preferred width plus 20, at height 42.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BuildingLock {

    public Transform transform { get; private set; }

    Image _imgLock;
    Image _imgNameBack;
    Text _textName;

    public _BuildingLock(Transform t) {
        transform = t;
        _imgLock = t.FindImage("ImageLock", true);
        _imgNameBack = t.FindImage("ImageBack", true);
        _textName = _imgNameBack.transform.FindText("Text", true);
    }

    public void UpdateUI(int BuildingType) {
        _textName.text = Cfg.Building.GetBuildingName(BuildingType);
        _imgLock.transform.localScale = Vector3.one * 1.1f;
        _imgNameBack.rectTransform.sizeDelta = new Vector2(_textName.preferredWidth + 20, 42);
    }
}
