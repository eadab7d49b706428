/*
 * Shows a battle-report mail. Slot 0 of every array is the attacking side and slot 1 the defending
 * side. Refresh fills both headers and splits ships into two columns paired row by row. The list
 * is created in batches of 18 rows as the user scrolls down. Each side's button closes the dialogs
 * and points the world map at that side's coordinate, switching to the World scene if needed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _MailFightInfo : MonoClass
{
    private Button _btnAttackToWorld;
    private Button _btnDefenceToWorld;

    private Text[] _sideNames;
    private Text[] _totalSoldier;
    private Text[] _lossSoldier;
    private Text[] _sideCoords;
    private Image[] _sideHeadIcons;
    private Image[] _sideResultIcons;
    private Image[] _sideCountryIcons;

    /// <summary>
    /// Holds the two result sprites present in the prefab at construction: [0] is used for a win
    /// and [1] for a loss.
    /// </summary>
    private Sprite[] _sideResultIconSprites;

    private Transform _root;
    private ListView _listView;
    private Vector2 _atk;
    private Vector2 _def;

    List<P_ShipFightingInfo> _atkShips = new List<P_ShipFightingInfo>(6);
    List<P_ShipFightingInfo> _defShips = new List<P_ShipFightingInfo>(6);
    P_MailDetail _data = null;

    /// <summary>
    /// Total row count after padding the shorter column.
    /// </summary>
    int _pfbNums = 0; //需要创建的项数
    /// <summary>
    /// Number of rows created so far; the next batch starts here.
    /// </summary>
    int _lastNum = 0;
    /// <summary>
    /// Number of batches loaded; the next batch ends at _loadNums * PreLoad, capped at _pfbNums.
    /// </summary>
    int _loadNums = 0;
    int PreLoad = 18;//预加载数值

    public _MailFightInfo(Transform trans) : base(trans)
    {
        _sideNames = new Text[2];
        _totalSoldier = new Text[2];
        _lossSoldier = new Text[2];
        _sideCoords = new Text[2];
        _sideHeadIcons = new Image[2];
        _sideResultIcons = new Image[2];
        _sideCountryIcons = new Image[2];
        _sideResultIconSprites = new Sprite[2];

        _btnAttackToWorld = transform.Find<Button>("User/User_01/Btn_aktworld");
        _btnDefenceToWorld = transform.Find<Button>("User/User_02/Btn_defworld");

        _sideNames[0] = transform.Find<Text>("User/User_01/Text_name");
        _sideNames[1] = transform.Find<Text>("User/User_02/Text_name");

        _totalSoldier[0] = transform.Find<Text>("Soldier/User_01/Text_soldier");
        _totalSoldier[1] = transform.Find<Text>("Soldier/User_02/Text_soldier");

        _lossSoldier[0] = transform.Find<Text>("Soldier/User_01/Text_die");
        _lossSoldier[1] = transform.Find<Text>("Soldier/User_02/Text_die");

        _sideCoords[0] = transform.Find<Text>("User/User_01/Text_coord");
        _sideCoords[1] = transform.Find<Text>("User/User_02/Text_coord");

        _sideHeadIcons[0] = transform.Find<Image>("User/User_01/Img_head");
        _sideHeadIcons[1] = transform.Find<Image>("User/User_02/Img_head");

        _sideResultIcons[0] = transform.Find<Image>("VictoryDefeat/Img_Atk");
        _sideResultIcons[1] = transform.Find<Image>("VictoryDefeat/Img_Def");

        _sideCountryIcons[0] = transform.Find<Image>("VictoryDefeat/Img_AtkState");
        _sideCountryIcons[1] = transform.Find<Image>("VictoryDefeat/Img_DefState");

        _sideResultIconSprites[0] = _sideResultIcons[0].sprite;
        _sideResultIconSprites[1] = _sideResultIcons[1].sprite;

        _root = transform.Find<Transform>("ScrollView");
    }

    public override void OnCreateMono()
    {
        // The list is created here rather than in the constructor, so Refresh and CheckLoad need
        // OnCreateMono to have run.
        _listView = ListView.Create<ListFightInfo>(_root);
        _listView.ScrollRect.onValueChanged.AddListener(CheckLoad);
        InitListerner();
    }

    private void InitListerner()
    {
        _btnAttackToWorld.onClick.AddListener(() =>
        {
            DialogManager.CloseAllDialog();
            // _atk is set by Refresh; before the first Refresh it is the zero vector.
            int cid = WorldPositionCul.WorldPosToPlanetId(_atk);
            WorldTrigger.Inst.SetNextTargetPos(cid);
            if (_GameSceneManager.Instance.CurrentScene.Name != "World")
            {
                _GameSceneManager.Instance.SwitchScene("World");
            }
        });
        _btnDefenceToWorld.onClick.AddListener(() =>
        {
            DialogManager.CloseAllDialog();
            int cid = WorldPositionCul.WorldPosToPlanetId(_def);
            WorldTrigger.Inst.SetNextTargetPos(cid);
            if (_GameSceneManager.Instance.CurrentScene.Name != "World")
            {
                _GameSceneManager.Instance.SwitchScene("World");
            }
        });
    }

    private Sprite GetResultIconSprite1(bool isWin)
    {
        if (isWin == false)
        {
            return _sideResultIconSprites[1];
        }
        return _sideResultIconSprites[0];
    }

    /// <summary>
    /// Resets the scroll to the top, then fills both side headers and rebuilds the ship list.
    /// </summary>
    public void Refresh(P_MailDetail data)
    {
        _data = data;
        _listView.ScrollRect.verticalNormalizedPosition = 1f;

        // When win is 1, side 0 gets sprite [0] and side 1 gets [1]; any other value swaps them.
        bool defState = data.win == 1;
        _sideResultIcons[0].sprite = GetResultIconSprite1(defState);
        _sideCountryIcons[0].sprite = WorldUtils.GetStateIconMini(data.atk_state);
        _sideNames[0].text = data.uname_atk;

        Vector2 coord = GLobal.GetCoordByCastleId(data.castle_id_atk);
        _atk = coord;
        _sideCoords[0].text = string.Format("[{0},{1}]", coord.x, coord.y);
        _sideHeadIcons[0].sprite = Cfg.Role.GetHeadIcon(data.atk_photo);

        _sideResultIcons[1].sprite = GetResultIconSprite1(!defState);
        _sideCountryIcons[1].sprite = WorldUtils.GetStateIconMini(data.def_state);
        _sideNames[1].text = data.uname_def;

        coord = GLobal.GetCoordByCastleId(data.castle_id_def);
        _def = coord;
        _sideCoords[1].text = string.Format("[{0},{1}]", coord.x, coord.y);
        _sideHeadIcons[1].sprite = Cfg.Role.GetHeadIcon(data.def_photo);

        _totalSoldier[0].text = string.Format(Lang.Get("总兵力：{0}"), GLobal.NumFormat(data.atk_total_hp));
        _totalSoldier[1].text = string.Format(Lang.Get("总兵力：{0}"), GLobal.NumFormat(data.def_total_hp));

        _lossSoldier[0].text = string.Format(Lang.Get("损失兵力：{0}"), GLobal.NumFormat(data.atk_loss_hp));
        _lossSoldier[1].text = string.Format(Lang.Get("损失兵力：{0}"), GLobal.NumFormat(data.def_loss_hp));

        _listView.Clear();

        _atkShips.Clear();
        _defShips.Clear();


        //把飞船信息分类
        int length = data.ship_info.Count;
        for (int i = 0; i < length; i++)
        {
            var p = data.ship_info[i];
            // Ships with ship_uuid below 20000 go to the attacker column; all others go to the
            // defender column.
            if (p.ship_uuid < 20000)
            {
                _atkShips.Add(p);
            }
            else
            {
                _defShips.Add(p);
            }
        }

        //找出最大项数，小的一边补空
        int atkCount = _atkShips.Count;
        int defCount = _defShips.Count;
        // For example, with 3 attacker ships and 5 defender ships the length is 5 and two nulls
        // pad the attacker list, so each row index reads both lists without going out of range.
        length = Math.Max(atkCount, defCount);
        _pfbNums = length;
        while (_atkShips.Count < length)
            _atkShips.Add(null);

        while (_defShips.Count < length)
            _defShips.Add(null);
        // The first batch is min(length, 18).
        _lastNum = (length <= PreLoad) ? length : PreLoad;
        for (int i = 0; i < _lastNum; i++)
        {
            // Marks one batch as loaded. With zero rows the loop never runs, and CheckLoad stays
            // idle because _lastNum equals _pfbNums.
            _loadNums = 1;
            _listView.AddItem<ListFightInfo>().Refresh(_atkShips[i], _defShips[i], data);
        }
    }

    public void CheckLoad(Vector2 v)
    {
        // verticalNormalizedPosition is 1 at the top and 0 at the bottom, so below 0.3 means near
        // the end. With 40 rows, the list grows from 18 rows to 36, then to 40, and then stops.
        if (v.y < 0.3 && _lastNum < _pfbNums)
        {
            _loadNums = _loadNums + 1;
            int cheakNum = (_pfbNums < _loadNums * PreLoad) ? _pfbNums : _loadNums * PreLoad;
            for (int i = _lastNum; i < cheakNum; i++)
            {
                // Uses _data stored by Refresh, because scroll callbacks receive no mail.
                _listView.AddItem<ListFightInfo>().Refresh(_atkShips[i], _defShips[i], _data);
            }
            _lastNum = cheakNum;
        }
    }
}
