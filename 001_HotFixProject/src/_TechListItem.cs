/*
 * Shows one tech in the research list: its name with level, description, research progress, icon
 * and a recommended marker. OnCreate finds the children and wires two buttons. Both open
 * _D_Top_Research with the current _info, passing true for research and false for check. Refresh
 * must run before a click so that _info is set, and it also exposes the research button to the
 * guide.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 科技树状界面子项
/// </summary>
public class _TechListItem : ListItem 
{
    [Tooltip("科技名称")]
    private Text _textTechName;
    [Tooltip("科技描述")]
    private Text _textTechDesc;
    [Tooltip("科技研究阶段")]
    private Text _textTechStep;
    [Tooltip("科技icon")]
    private Image _imgTech;
    [Tooltip("科技研究按钮")]
    private Button _btnResearch;
    [Tooltip("查看详情")]
    private Button _btnCheck;

    [Tooltip("新推荐")]
    private GameObject _newRecom;

    private cfg_tech _info;

    public override void OnCreate()
    {
        _textTechName = transform.Find<Text>("Busy/TextTechName");
        _textTechDesc = transform.Find<Text>("Busy/TextTechDesc");
        _textTechStep = transform.Find<Text>("Busy/TextTechStep");
        _imgTech = transform.Find<Image>("Busy/Icon/Icon");
        _btnResearch = transform.Find<Button>("Busy/Btn_02");
        _btnCheck = transform.Find<Button>("Busy/Btn_03");

        _newRecom = transform.Find("New").gameObject;

        // The lambdas read _info when clicked, so they always use the most recent Refresh.
        _btnResearch.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_Research>().OnShow(_info, true);
        });

        _btnCheck.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_Research>().OnShow(_info, false);
        });
    }

    public void Refresh(cfg_tech tech)
    {
        _info = tech;
        _textTechName.text = Cfg.Tech.GetTechName(_info.tid) + "   Lv." + tech.tlv;

        int curCount = Uinfo.Instance.Tech.GetCurrentStep(tech.tid);
        _textTechDesc.text = Cfg.Tech.GetTechDesc(_info.tid, _info.tvalue);
        _textTechStep.text = Lang.Get("研究进度: ") + curCount + "/" + tech.totalstep;
        _imgTech.sprite = Cfg.Tech.GetTechIcon(tech.tid);

        // When no tech production is running, only the research button shows. Otherwise only the
        // check button shows.
        bool isFree = !Uinfo.Instance.Produce.Tech.IsNotFree();
        _btnResearch.gameObject.SetActive(isFree);
        _btnCheck.gameObject.SetActive(!isFree);

        // An order value of 2 turns on the recommended marker.
        _newRecom.SetActive(tech.order == 2);

        //New引导点击
        ExposedUI.Expose(new S_ResearchItemBtn(_btnResearch,_info.tid));
    }
}
