/*
 * One node of the tech tree. OnCreate finds the children, loads the normal and researching
 * backgrounds and routes clicks to _context.OnClickItem(this). Init sets the name, icon, type, row
 * and column, shows the lock and sets the level to 0. Init must run before a click, since it
 * assigns _context. Refresh looks up the next level tech for Ttype and sets Tid, TechLv, the
 * background and the lock state, which _TechTips.Show later reads along with Row and Col.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// 科技树子项
/// </summary>
public class _TechTreeItem : ListItem 
{
    private Image _icon;
    private Text _textName;
    private Text _textLv;
    private GameObject _lock;
    private Button _btn;
    private Image _bg;
    /// <summary>
    /// 正常背景
    /// </summary>
    [Tooltip("正常背景")]
    private Sprite _bgNormal;

    /// <summary>
    /// 研究中背景
    /// </summary>
    [Tooltip("研究中背景")]
    private Sprite _bgResearching;

    /// <summary>
    /// 研究中箭头
    /// </summary>
    [Tooltip("研究中箭头")]
    private GameObject _imgUp;

    /// <summary>
    /// 所属的TabPage
    /// </summary>
    private _TechCenterTab3 _context;

    //科技等级
    [HideInInspector]
    public string TechName { get; private set; }
    [HideInInspector]
    public int TechLv { get; private set; }

    /// <summary>
    /// 所属行
    /// </summary>
    public int Row;

    /// <summary>
    /// 所属列
    /// </summary>
    public int Col;

    /// <summary>
    /// 科技类型（用于更新对应的科技列表）
    /// </summary>
    public int Ttype;

    /// <summary>
    /// 是否锁定（未解锁）
    /// </summary>
    public bool IsLock { get; private set; }

    /// <summary>
    /// 下一等级的科技id
    /// </summary>
    [HideInInspector]
    public int Tid;

    public override void OnCreate()
    {
        _icon = transform.Find<Image>("Icon");
        _textName = transform.Find<Text>("Text");
        _textLv = transform.Find<Text>("Lv");
        _lock = transform.Find("Lock").gameObject;
        _btn = transform.GetComponent<Button>();
        _bg = transform.Find<Image>("Bg");
        _bgNormal = AssetBundleLoader.Load<Sprite>("Image/img_91");
        _bgResearching = AssetBundleLoader.Load<Sprite>("Image/img_90");
        _imgUp = transform.Find("ImageUp").gameObject;
        // _context is read when clicked, so the click works only after Init.
        _btn.onClick.AddListener(() =>
        {
            _context.OnClickItem(this);
        });
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="context"></param>
    public void Init(_TechCenterTab3 context, cfg_tech baseTech, int row, int col)
    {
        TechName = Cfg.Tech.GetTechName(baseTech.tid);
        _context = context;
        Ttype = baseTech.ttype;
        _textName.text = TechName;
        // Shows level 0 until Refresh sets the real level.
        _textLv.text = 0 + "";

        _icon.sprite = Cfg.Tech.GetTechIcon(baseTech.tid);
        _imgUp.SetActive(false);
        _lock.SetActive(true);
        Row = row;
        Col = col;
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        var tinfo = Uinfo.Instance.Tech;
        var infoTech = Uinfo.Instance.Produce.Tech;
        // Gets the next level config for this tech type; its tid becomes Tid for the tooltip and
        // research dialog.
        var cfg = tinfo.GetNextLvTech(Ttype);
        int tid = cfg.tid;
        Tid = tid;
        this.TechLv = Cfg.Tech.GetTechLv(tid);
        //text show in _textLv and get it value from local value - "TechLv".   
        _textLv.text = Lang.Get("Lv.") + this.TechLv;
        //高亮研究中
        this.IsLock = false;
        // The states are checked in order: in production first, then unlocked, otherwise locked. A
        // tech in production always shows the researching background and arrow.
        if (infoTech.IsNotFree(tid))
        {
            _bg.sprite = _bgResearching;
            _lock.SetActive(false);
            _imgUp.SetActive(true);
        }
        else if (tinfo.IsUnlock(tid))
        {
            _bg.sprite = _bgNormal;
            _lock.SetActive(false);
            _imgUp.SetActive(false);
        }
        else
        {
            _bg.sprite = _bgNormal;
            _lock.SetActive(true);
            _imgUp.SetActive(false);
            // Only this branch sets IsLock, since it was cleared above.
            this.IsLock = true;
        }
    }
}
