/*
 * Full-screen area picker in which each area button's click index is its position among
 * _galaxyRoot's child buttons. OnShow records the caller's _Galaxy and current area, selects that
 * area and marks the player's base area. It then hides every area until the getUnlockMapPosStr
 * reply lists which ones to show. A first click on an area moves the selection tag there. Clicking
 * the selected area again, or either enter button, passes _clickIndex to _myGalaxy.Refresh and
 * closes the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class _D_Galaxy : Dialog
{
    [SerializeField]
    private Button[] _galaxies;
    [SerializeField]
    private Button _btnReturnToGalaxy;
    [SerializeField]
    private Button _btnEnterLeft;
    [SerializeField]
    private Button _btnEnterRight;
    [SerializeField]
    private Text _txtGalaxy;
    [SerializeField]
    private Text _tagTxtLeft;
    [SerializeField]
    private Text _tagTxtRight;
    [SerializeField]
    private GameObject _tagLeft;
    [SerializeField]
    private GameObject _tagRight;
    [SerializeField]
    private GameObject _tagLeft_me;
    [SerializeField]
    private GameObject _tagRight_me;
    [SerializeField]
    private RectTransform _tagRoot_me;
    [SerializeField]
    private GameObject _galaxyRoot;
    [SerializeField]
    private RectTransform _tagRoot;
    private int _clickIndex;
    private int _baseIndex;

    private _Galaxy _myGalaxy;
    private int _areaIndex;
    protected override void InitRef()
    {
        _btnReturnToGalaxy = UI.Get<Button>("_btnReturnToGalaxy");
        _btnEnterLeft = UI.Get<Button>("_btnEnterLeft");
        _btnEnterRight = UI.Get<Button>("_btnEnterRight");
        _txtGalaxy = UI.Get<Text>("_txtGalaxy");
        _tagTxtLeft = UI.Get<Text>("_tagTxtLeft");
        _tagTxtRight = UI.Get<Text>("_tagTxtRight");
        _tagLeft = UI.Get<Transform>("_tagLeft").gameObject;
        _tagRight = UI.Get<Transform>("_tagRight").gameObject;
        _tagLeft_me = UI.Get<Transform>("_tagLeft_me").gameObject;
        _tagRight_me = UI.Get<Transform>("_tagRight_me").gameObject;
        _galaxyRoot = UI.Get<Transform>("_galaxyRoot").gameObject;
        _tagRoot_me = UI.Get<RectTransform>("_tagRoot_me");
        _tagRoot = UI.Get<RectTransform>("_tagRoot");
    }

    public override bool IsFullScreen() { return true; }


    protected override void OnCreate()
    {
        _galaxies = _galaxyRoot.GetComponentsInChildren<Button>();
        var __index = 0;
        foreach (var galaxy in _galaxies)
        {
            // Copied on each iteration so every listener keeps its own index; capturing __index
            // directly would give every button the final count.
            int _index = __index;
            galaxy.onClick.AddListener(() =>
            {
                ClickArea(_index);
            });
            __index++;
        }
        _btnEnterLeft.onClick.AddListener(EnterArea);
        _btnEnterRight.onClick.AddListener(EnterArea);
        _btnReturnToGalaxy.onClick.AddListener(Close);
        helpType = HelpType.StarMap;

        
    }


    private void EnterArea()
    {
        _myGalaxy.Refresh(_clickIndex);
        Close();
    }

    public void ClickArea(int areaIndex)
    {

        if (_clickIndex == areaIndex)
        {
            EnterArea();
            return;
        }

        _tagRoot.anchoredPosition3D = _galaxies[areaIndex].GetComponent<RectTransform>().anchoredPosition3D;
        _tagTxtLeft.text = Cfg.CastleName.GetAreaName(areaIndex);
        _tagTxtRight.text = Cfg.CastleName.GetAreaName(areaIndex);
        _clickIndex = areaIndex;
        _tagRight.SetActive(false);
        _tagLeft.SetActive(false);

        // Which side's tag is shown depends on the area's x position: x -350 shows the right-hand
        // tag, and x 0 shows the left-hand one.
        if (_tagRoot.anchoredPosition3D.x < -200)
        {
            _tagRight.SetActive(true);
        }
        else
        {
            _tagLeft.SetActive(true);
        }

        // The base marker is hidden while the base area itself is selected, and shown when any
        // other area is selected.
        if (_clickIndex == _baseIndex)
        {
            _tagRoot_me.gameObject.SetActive(false);
        }
        else
        {
            _tagRoot_me.gameObject.SetActive(true);
        }
    }

    private void SetBaseArea()
    {
        // Applies the same side rule as ClickArea to the base marker.
        _tagRoot_me.anchoredPosition3D = _galaxies[_baseIndex].GetComponent<RectTransform>().anchoredPosition3D;
        _tagRight_me.SetActive(false);
        _tagLeft_me.SetActive(false);
        if (_tagRoot_me.anchoredPosition3D.x < -200)
        {
            _tagRight_me.SetActive(true);
        }
        else
        {
            _tagLeft_me.SetActive(true);
        }
    }
    private void SetDefaultArea()
    {

        // The value -1 matches no area, so the ClickArea call below selects _areaIndex instead of
        // treating it as a repeat click, which would enter the area and close the dialog.
        // _baseIndex is set first because ClickArea compares against it.
        _clickIndex = -1;
        _baseIndex = WorldPosition.GetPlayerBaseAreaIndex();
        ClickArea(_areaIndex);
        SetBaseArea();

    }

    public void OnShow(_Galaxy _galaxy, int areaIndex)
    {
        _myGalaxy = _galaxy;
        _areaIndex = areaIndex;
        _txtGalaxy.text = Cfg.CastleName.GetAreaName(areaIndex);
        SetDefaultArea();

        for (int i = 0; i < _galaxies.Length; i++)
        {

            _galaxies[i].gameObject.SetActive(false);
        }
        // Each comma-separated token in the reply must parse as an int and be a valid index into
        // _galaxies. Only those areas become visible again.
        Rpc.Send("getUnlockMapPosStr", Json.ToJsonString(), (string str) =>
        {
            string[] arry = str.Split(',');
            foreach (var s in arry)
            {

                int result = int.Parse(s);
                _galaxies[result].gameObject.SetActive(true);
            }
        }, true);

    }
}
