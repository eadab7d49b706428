/*
 * Tooltip panel for the tech tree. Show moves it beside the clicked _TechTreeItem by row and
 * column and fills the name, level, description, progress and research button state. The research
 * button closes the panel and either reports a busy queue or opens the research dialog for _tid.
 * The close button and the mask both close the panel. _startX and _startY are static and set in
 * the constructor, so every instance shares the values from the last construction.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 科技树提示框
/// </summary>
public class _TechTips
{
    /// <summary>
    /// Distance in UI units between tree rows (Y) and columns (X).
    /// </summary>
    private const int SpacingY = 219;
    private const int SpacingX = 170;
    private static int _startY;
    private static int _startX;

    /// <summary>
    /// 科技名称
    /// </summary>
    private Text _textName;

    /// <summary>
    /// 科技等级
    /// </summary>
    private Text _textLv;

    /// <summary>
    /// 科技描述
    /// </summary>
    private Text _textDesc;

    /// <summary>
    /// 研究阶段
    /// </summary>
    private Text _textStep;

    /// <summary>
    /// 研究按钮
    /// </summary>
    private Button _btnResearch;

    /// <summary>
    /// 选中框
    /// </summary>
    private Transform _choosen;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private Button _btnClose1, _btnClose2;

    /// <summary>
    /// 研究按钮未解锁
    /// </summary>
    private GameObject _lock;

    /// <summary>
    /// 研究按钮已解锁
    /// </summary>
    private GameObject _busy;

    /// <summary>
    /// 研究按钮未解锁：需要解锁的条件
    /// </summary>
    private Text _needPreTech;

    Color colorNo = Color.red;

    /// <summary>
    /// 研究按钮文字变更
    /// </summary>
    private Text _btnText;

    public Transform transform { get; private set; }

    private int _tid;

    public _TechTips(Transform trans)
    {
        transform = trans;
        _textName = transform.Find<Text>("Main/TextName");
        _textLv = transform.Find<Text>("Main/TextLv");
        _textDesc = transform.Find<Text>("Main/TextDesc");
        _textStep = transform.Find<Text>("Main/TextStep");
        _btnResearch = transform.Find<Button>("Main/Busy/Button02");
        _choosen = transform.Find<Transform>("Mask_01");
        _btnClose1 = transform.Find<Button>("Main/ButtonClose");
        // Mask_01 is both the selection frame and a second close button.
        _btnClose2 = transform.Find<Button>("Mask_01");
        _lock = transform.Find("Main/Lock").gameObject;
        _busy = transform.Find("Main/Busy").gameObject;
        _needPreTech = transform.Find<Text>("Main/Lock/TextNeedPreTech");
        _btnText = transform.Find<Text>("Main/Lock/TextNeedPreTech");
        // Starting positions are captured before any Show moves these transforms.
        _startX = (int)_choosen.transform.localPosition.x;
        _startY = (int)transform.localPosition.y;
        // This later assignment wins: _btnText becomes the Text under the research button.
        _btnText = _btnResearch.GetComponentInChildren<Text>();
        InitButtons();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void Close()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示下一科技等级的信息
    /// </summary>
    /// <param name="item"></param>
    public void Show(_TechTreeItem item)
    {
        _tid = item.Tid;
        transform.gameObject.SetActive(true);
        Vector3 pos = transform.localPosition;
        // Example: row 3 gives y = _startY - 2 * 219 = _startY - 438, and column 2 gives x =
        // _startX + 170.
        pos.y = _startY - (item.Row - 1) * SpacingY;
        transform.localPosition = pos;

        pos = _choosen.localPosition;
        pos.x = _startX + (item.Col - 1) * SpacingX;
        _choosen.localPosition = pos;

        var cfg = Cfg.Tech.GetTechData(item.Tid);
        _textName.text = Cfg.Tech.GetTechName(cfg.tid);
        _textLv.text = Lang.Get("Lv.") + cfg.tlv;
        _textDesc.text = Cfg.Tech.GetTechDesc(cfg.tid, cfg.tvalue);
        int nextCount = Uinfo.Instance.Tech.GetCurrentStep(item.Tid);
        // Research is complete once the current step reaches totalstep, and then the button hides.
        if (nextCount >= cfg.totalstep)
        {
            _textStep.text = Lang.Get("研究完成");
            _btnResearch.gameObject.SetActive(false);
        }
        else
        {
            _textStep.text = Lang.Get("研究进度: ") + " " + nextCount + "/" + cfg.totalstep;
            _btnResearch.gameObject.SetActive(true);
        }

        // Interactable is reset on each Show because an earlier Show of a tech in production may
        // have disabled it.
        _btnResearch.interactable = true;
        //下一阶段有进度时候按钮变化
        if (nextCount > 0)
        {
            _btnText.text = Lang.Get("继续研究");
        }
        else
        {
            _btnText.text = Lang.Get("研究");
        }


        // A locked tech swaps the level text for the locked label and shows the required building
        // level blvneed2 in red. It returns before the production check.
        if (item.IsLock)
        {
            _textLv.text = Lang.Get("锁定");
            var techdata = Cfg.Tech.GetTechData(item.Tid);
            _lock.SetActive(true);
            _busy.SetActive(false);
            _needPreTech.text = string.Format(Lang.Get("解锁条件：研究中心 Lv.{0}"), techdata.blvneed2);   
            _needPreTech.color = colorNo;
            return;
        }
        else
        {
            _lock.SetActive(false);
            _busy.SetActive(true);
        }

        // While this tech is in production, the button stays visible but is disabled and
        // relabeled.
        if (Uinfo.Instance.Produce.Tech.IsNotFree(item.Tid))
        {
            _btnResearch.interactable = false;
            _btnText.text = Lang.Get("研究中");
        }
    }

    private void InitButtons()
    {
        _btnResearch.onClick.AddListener(() =>
        {
            this.Close();
            // Any busy team blocks starting research and shows a message instead of the dialog.
            if (Uinfo.Instance.Produce.Tech.GetBusyTeamNum() > 0)
            {
                MessageManager.Show(Lang.Get("当前没有空闲队列"));
            }
            else
            {
                DialogManager.Show<_D_Top_Research>().OnShow(Cfg.Tech.GetTechData(_tid), true);
            }
        });
        _btnClose1.onClick.AddListener(this.Close);
        _btnClose2.onClick.AddListener(this.Close);
    }
}
