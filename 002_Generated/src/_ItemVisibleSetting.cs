/*
 * Pairs each button with the same-index item: clicking toggles the item, and the button text shows
 * its name, prefixed "! " while inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ItemVisibleSetting : MonoBehaviour {
    [SerializeField]
    private Button[] _buttonList;

    [SerializeField]
    private GameObject[] _itemList;

    void Awake()
    {
        for(int i=0; i<_buttonList.Length; ++i)
        {
            // A copy per iteration gives each listener its own index rather than the shared loop
            // variable.
            int index = i;
            ShowVisible(index);
            _buttonList[index].onClick.AddListener(
                delegate
                {
                    SetVisible(index);
                }
                );
        }
    }

    void ShowVisible(int index)
    {
        if(_itemList[index].activeInHierarchy)
        {
            _buttonList[index].GetComponentInChildren<Text>().text = _itemList[index].name;
        }
        else
        {
            _buttonList[index].GetComponentInChildren<Text>().text = "! " + _itemList[index].name;
        }
    }

    void SetVisible(int index)
    {
        _itemList[index].SetActive(!_itemList[index].activeInHierarchy);
        ShowVisible(index);
    }
}
