/*
 * Shows a full-screen dialog that compares how much of each stored resource the player holds
 * against its capacity, for three storage buildings. OnShow records the building type and switches
 * tab. It then subtracts 30 from the building type to get the resource type for the icon, and
 * fills three slider rows. The listener added in OnCreate redraws those rows on later resource
 * updates, but only while the dialog is showing. Capacity comes from the warehouse config for the
 * building's level, scaled by the storage buff, and a row turns full and red once the held amount
 * reaches it.
 */
using UnityEngine;
using UnityEngine.UI;



public class _D_Warehouse : BuildingDialog
{

    // 资源图标
    private Image _resIcon;
    // 仓库介绍
    private Text _textWareHouseDesc;

    // 各个资源介绍
    private Text[] _textValueName;

    // 滑动条
    private Slider[] _slider;

    // 滑动条图片
    private Image[] _fill;

    // 资源对应type
    private ResType _type;

    /// <summary>
    /// Fill colour for rows still below capacity; _color2 replaces it once the held amount reaches
    /// or passes capacity.
    /// </summary>
    private readonly Color _color1 = new Color(50.0f / 255, 255.0f / 255, 35.0f / 255, 255.0f / 255);
    private readonly Color _color2 = new Color(200.0f / 255, 40.0f / 255, 40.0f / 255, 255.0f / 255);

    private Button _btnTab2;
    private TabViewBase _tab2;

    // 当前建筑类型
    private int BuildingType;

    //3种建筑对应的ResType
    private readonly int[] _buildType = { 32, 31, 33 };

    /// <summary>
    /// The three row arrays are index-aligned, so entry i of the texts, sliders and fills all
    /// describe _buildType[i].
    /// </summary>
    protected override void InitRef()
    {
        _resIcon = UI.Image("Img_ResIcon");
        _textWareHouseDesc = UI.Text("WareHouseDesc");
        _textValueName = new Text[] { UI.Text("resName_1"), UI.Text("resName_2"), UI.Text("resName_3") };
        _slider = new Slider[] { UI.Get<Slider>("Slider_1"), UI.Get<Slider>("Slider_2"), UI.Get<Slider>("Slider_3") };
        _fill = new Image[] { UI.Image("Img_Fill_1"), UI.Image("Img_Fill_2"), UI.Image("Img_Fill_3") };
        _btnTab2 = UI.Button("Btn_Tab2");
        // The tab behaviour is attached here so OnCreate can register it together with its button.
        _tab2 = UI.GetGO("Tap_Build_T2").AddBehaviour<TabViewBase>();

    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
		//Globalization
        _textWareHouseDesc.text = string.Format(Lang.Get("当基地舰被敌方击败，超出容量的资源有<Color=#ffcc00ff>{0}%</Color>会被掠夺"), 35);
        // The listener is added once, at creation; because OnEventResChange checks IsShowing,
        // updates that arrive while the dialog is hidden are ignored.
        RegisterTab(_tab2, _btnTab2);
        helpType = HelpType.ResStorage;
        InitListener();
    }

    /// <summary>
    /// Returns whatever OnShow last stored, so it only has a meaningful value after OnShow has run.
    /// </summary>
    public override int GetBuildingType()
    {
        return BuildingType;
    }

    void InitListener()
    {
        EventCenter.Instance.UpdateResInfo.AddListener(OnEventResChange);
    }

    /// <summary>
    /// Maps a building type to a resource type by subtracting 30; for example 32 gives (ResType)2
    /// and 33 gives (ResType)3.
    /// </summary>
    ResType BuildingTypeToResType(int buildingType)
    {
        return (ResType)(buildingType - 30);
    }

    /// <summary>
    /// 资源信息
    /// </summary>
    public void OnShow(int buildingType, int tabIndex = -1, int spare = 0)
    {
        BuildingType = buildingType;
        UpdateBuildingTitleLv();

        // A tabIndex of -1 means no preference and opens the first tab.
        if (tabIndex == -1)
        {
            SwitchTab(0);
        }
        else
        {
            SwitchTab(tabIndex);
        }

        _type = BuildingTypeToResType(buildingType);

        // The icon follows the building that opened the dialog, while the rows below always cover
        // all three storage buildings.
        _resIcon.sprite = Cfg.Item.GetItemIcon2((int)_type);

        UpdateResInfo();
        EndOnShow();
    }

    private void OnEventResChange(P_ResInfo data)
    {
        if (IsShowing)
        {
            UpdateResInfo();
        }
    }

    private void UpdateResInfo()
    {
        // Rows for inactive buildings are skipped and keep whatever they last showed.
        for (int i = 0; i < _buildType.Length; ++i)
        {
            if (Uinfo.Instance.Building.IsBuildingActive(_buildType[i]))
            {
                int buildingLv = Uinfo.Instance.Building.GetBuildingLv(_buildType[i]);
                // Capacity is the configured storage for the level times one plus the buff,
                // truncated to int; storage 10000 with a 0.2 buff gives 12000.
                int resMax = (int)(Cfg.Warehouse.GetStorage(_buildType[i], buildingLv) * ((1 + main.GetModule<BuffInfo>().GetStorageEnhanceBuff())));
                // 根据建筑类型取资源类型
                ResType type = BuildingTypeToResType(_buildType[i]);
                long resNum = Uinfo.Instance.Res.GetResNum(type);

                // At or above capacity the slider is pinned to 1 and the amount turns red; below
                // it the slider shows the fraction, so 3000 of 12000 gives 0.25 with a green
                // amount.
                if (resNum >= resMax)
                {
                    _slider[i].value = 1;
                    _fill[i].color = _color2;
                    _textValueName[i].text = string.Format("<Color=#ff0000>{0}</Color>/{1}", GLobal.NumFormat(resNum), GLobal.NumFormat_2(resMax));
                }
                else
                {
                    _slider[i].value = (float)resNum / resMax;
                    _fill[i].color = _color1;
                    _textValueName[i].text = string.Format("<Color=#00ff00>{0}</Color>/{1}", GLobal.NumFormat(resNum), GLobal.NumFormat_2(resMax));
                }
            }
        }
    }
}
