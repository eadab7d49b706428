/*
 * Drives one row of a production queue list, shown as free, busy, waiting, finished, an
 * extend-queue offer or an operation slot. Refresh stores the team and item, then DoRefresh reads
 * _info.used, lets SetState pick the visible panel and fills texts, slider and buttons for that
 * state. OnCreate must run first: it finds the child objects, then InitButtons wires the harvest
 * and speed-up handlers and subscribes the row to global events that redraw it. Subclasses supply
 * the product name, and the Wait and Use states cast this row to a concrete subclass to finish
 * their setup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Values run 0 to 6, with Wait explicitly 5 and Use 6; DoRefresh has no branch for Ready, so an
/// item in that state throws.
/// </summary>
public enum ProduceState
{
    Free = 0,
    Ready,
    Busy,
    Finish,
    Extend,
    Wait = 5, Use,
};

/// <summary>
/// 生产列表条目，对应兵营扩建界面左侧列表条目
/// </summary>
public abstract class ProduceListItem : ListItem
{
    [Tooltip("生产状态的列表项")]
    protected GameObject _busy;
    [Tooltip("空闲状态的列表项")]
    protected GameObject _free;
    [Tooltip("扩建生产队列")]
    protected GameObject _extend;
    [Tooltip("操作项")]
    protected GameObject _normal;
    [Tooltip("正在生产的产品名称")]
    protected Text _name;
    [Tooltip("生产完成剩余时间")]
    protected Text _leftTime;
    [Tooltip("生产加速按钮")]
    protected Button _btnSpeedUp;
    [Tooltip("生产收获按钮")]
    protected Button _btnHarvest;
    [Tooltip("扩建队列按钮")]
    protected Button _bteExtend;
    [Tooltip("扩建队列说明")]
    protected Text _bteExtendCount;
    [Tooltip("生产进度条")]

    public Slider _slider;

	public Color _colorOk;
	public Color _colorResLack; 
	
    /// <summary>
    /// Set by Refresh; every button handler and GetTeamId read it, so they require Refresh to have
    /// run.
    /// </summary>
    [HideInInspector]
    public P_ProduceItem _info;
    /// <summary>
    /// Team owning this row; the harvest, speed-up and extend handlers read its type and queue
    /// counts.
    /// </summary>
    private ProduceTeamInfo _produce;

    [HideInInspector]
    public SoldierProduceInfo _soldierProduce;

    /// <summary>
    /// 根据项目类型派生子类需重写该函数
    /// </summary>
    protected abstract string GetProductionName(P_ProduceItem info);
    /// <summary>
    /// 根据项目信息、生产状态派生子类需重写该函数
    /// </summary>
    public virtual void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
    {
        _produce = produceList;
        _info = info;
        DoRefresh();
    }

    public override void OnCreate()
    {
        // Every child path must exist under this row's transform; the lookups come before
        // InitButtons because the handlers it attaches go onto the buttons found here.
        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _extend = transform.Find("Extend").gameObject;
        _normal = transform.Find("normal").gameObject;

        _name = transform.Find<Text>("Busy/TextName", true);
        _leftTime = transform.Find<Text>("Busy/TextLeftTime", true);
        _btnSpeedUp = transform.Find<Button>("Busy/BtnSpeedup", true);
        _btnHarvest = transform.Find<Button>("Busy/ButtonHarvest", true);
        _bteExtend = transform.Find<Button>("Extend/Button", true);
        _bteExtendCount = transform.Find<Text>("Extend/Text_01", true);
        _slider = transform.Find<Slider>("Busy/Slider", true);
		_colorOk = new Color(0, 255, 51 ,255);
		_colorResLack = Color.red;
        InitButtons();
    }

    /// <summary>
    /// 设置生产队列显示的状态
    /// </summary>
    private void SetState(ProduceState state)
    {
        // Exactly one of the four panels is left active; Busy, Finish and Wait all reuse the busy
        // panel and differ only in what DoRefresh writes into it. Ready has no case and throws,
        // reporting _info.used rather than the argument.
        switch (state)
        {
            case ProduceState.Free:
                _busy.SetActive(false);
                _free.SetActive(true);
                _extend.SetActive(false);
                _normal.SetActive(false);
                break;
            case ProduceState.Busy:
                _busy.SetActive(true);
                _free.SetActive(false);
                _extend.SetActive(false);
                _normal.SetActive(false);
                break;
            case ProduceState.Finish:

                _busy.SetActive(true);
                _free.SetActive(false);
                _extend.SetActive(false);
                _normal.SetActive(false);
                break;
            case ProduceState.Extend:
                _busy.SetActive(false);
                _free.SetActive(false);
                _extend.SetActive(true);
                _normal.SetActive(false);
                break;
            case ProduceState.Wait:
                _busy.SetActive(true);
                _free.SetActive(false);
                _extend.SetActive(false);
                _normal.SetActive(false);
                break;
            case ProduceState.Use:
                _busy.SetActive(false);
                _free.SetActive(false);
                _extend.SetActive(false);
                _normal.SetActive(true);
                break;
            default:
                throw new Exception("Undefiend produceState: " + _info.used);
        }
    }

    private void RefreshName()
    {
        // Rows at building position 28 skip this, but the Busy and Wait branches still write the
        // same text afterwards whenever _name exists.
        if (_info.building_pos != 28)
        {
            _name.text = GetProductionName(_info) + " <color=#00ff00> " + _info.count + "</color>";
        }
    }

    /// <summary>
    /// 生产信息派发函数
    /// </summary>
    public void DoRefresh()
    {
        if (_info.used == ProduceState.Free) //无生产项目
        {
            SetState(ProduceState.Free);
        }
        else if (_info.used == ProduceState.Busy) //正在生产
        {
            SetState(ProduceState.Busy);
            RefreshName();
            // left_time drives the countdown text and slider; speed-up is offered and harvest is
            // not while busy.
            RefreshTime(_info.left_time);
            if (_name)
            {
                _name.text = GetProductionName(_info) + " <color=#00ff00> " + _info.count + "</color>";
            }
            _btnSpeedUp.gameObject.SetActive(true);
            _btnHarvest.gameObject.SetActive(false);
            // The speed-up button is exposed under the same wrapper for positions 21, 22, 23 and
            // 28; other positions expose nothing.
            if (_info.building_pos == 21 || _info.building_pos == 22 || _info.building_pos == 23)
            {
                ExposedUI.Expose(new S_SolderEmploySpeedUpBtn(_btnSpeedUp));
            }
            else if (_info.building_pos == 28)
            {
                ExposedUI.Expose(new S_SolderEmploySpeedUpBtn(_btnSpeedUp));
            }
        }
        else if (_info.used == ProduceState.Wait) //等待前一队列完成
        {
            SetState(ProduceState.Wait);
            RefreshName();
            _btnSpeedUp.gameObject.SetActive(false);
            _btnHarvest.gameObject.SetActive(false);
            _leftTime.text = Lang.Get("等待前一队列完成");
            _slider.normalizedValue = 0;
            _slider.interactable = false;
            // The cast requires this row to be a _soldierProduceListItem; any other subclass
            // reaching the Wait state throws InvalidCastException.
            _soldierProduceListItem item = (_soldierProduceListItem)this;
            item.InitWait(_info);
            if (_name)
            {
                _name.text = GetProductionName(_info) + " <color=#00ff00> " + _info.count + "</color>";
            }
        }
        else if (_info.used == ProduceState.Finish) //生产完成，可以收获
        {
            SetState(ProduceState.Finish);
            RefreshName();
            _leftTime.text = Lang.Get("完成");
            // P_ProduceItem is a reference type (IsFree compares it to null), so clearing
            // left_time changes the object Refresh received, not a copy.
            _info.left_time = 0;
            _slider.normalizedValue = 1;
            _slider.interactable = false;
            _btnSpeedUp.gameObject.SetActive(false);
            _btnHarvest.gameObject.SetActive(true);
 
            if (_name)
            {
                if (!string.IsNullOrEmpty(_info.out_put_rewards))
                {
                    // Only the first comma-separated reward is shown, split on '|' into item id
                    // and amount: "1001|5,2002|3" shows the name of item 1001 with 5. int.Parse
                    // throws if either part is missing or not numeric.
                    string tmpStr = _info.out_put_rewards.Split(',')[0];
                    int itemId = int.Parse(tmpStr.Split('|')[0]);
                    string tempStr = _info.out_put_rewards.Split(',')[0];
                    int max = int.Parse(tempStr.Split('|')[1]);
                    _name.text = Cfg.Item.GetItemName(itemId) + " <color=#00ff00> " + max + "</color>";
                }
                else
                {
                    _name.text = GetProductionName(_info) + " <color=#00ff00> " + _info.count + "</color>";
                }
            }
        }
        else if (_info.used == ProduceState.Extend) //扩建生产队列
        {
            SetState(ProduceState.Extend);
            // Positions 21 to 23 label the button with the capacity gain looked up from how many
            // queues were already added; position 28 labels it plainly and, on click, refuses once
            // AddedProduceListNum reaches MaxWorkShopIncreasedTeamNum. Other positions leave label
            // and listener untouched.
            if (_info.building_pos == 21 ||
                _info.building_pos == 22 ||
                _info.building_pos == 23)
            {
                _bteExtendCount.text = Lang.Get("扩建队列") + "(" + Lang.Get("兵营容量") + "+" +
                                       Cfg.RobotFactory.GetRobotIncreaseCap(_produce.AddedProduceListNum) + ")";

                _bteExtend.SetListener(() =>
                {
                    DialogManager.Show<_D_BarracksExtend>()
                                 .OnShow(_produce, _info);
                });

            }
            else if (_info.building_pos == 28)
            {
                _bteExtendCount.text = Lang.Get("扩建队列");
                _bteExtend.SetListener(() =>
                {
                    if (_produce.AddedProduceListNum >= _produce.MaxWorkShopIncreasedTeamNum)
                    {
                        Alert.Ok(Lang.Get("已经扩展到最大数目了！"));
                    }
                    else
                    {
                        DialogManager.Show<_D_WorkShopExtend>()
                                  .OnShow(_produce, _info);
                    }
                });
            }
        }
        else if (_info.used == ProduceState.Use) //操作项
        {
            SetState(ProduceState.Use);
            // Robot production teams finish setup through the soldier subclass and position 28
            // through _MatProduceItem; each cast throws if the row is another type, and other
            // positions get only the panel switch.
            if (Uinfo.Instance.Produce.IsRobotProduceTeam(_info.building_pos))
            {
                _soldierProduceListItem item = (_soldierProduceListItem)this;
                item.InitUse();
            }
            else if (_info.building_pos == 28)
            {
                _MatProduceItem item = (_MatProduceItem)this;
                item.InitUse();
            }
        }
        else
        {
            throw new Exception("Undefiend produceState: " + _info.used);
        }
    }
    private void InitButtons()
    {
        // 收获
        _btnHarvest.onClick.AddListener(
	        () =>
	        {
		        // A soldier harvest first announces which barracks received the troops, numbered 1
		        // to 3 for positions 21 to 23, then its callback re-shows the robot factory dialog
		        // only if one is open. A Mat harvest refreshes an open workshop dialog the same
		        // way, and any other type harvests with no follow-up.
		        if (_produce.Type == ProduceType.Soldier)
		        {
			        switch (_info.building_pos)
			        {
				        case 21:
					        MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), _info.count,
					                            string.Format(Lang.Get("第{0}兵营"), 1));
					        break;
				        case 22:
					        MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), _info.count,
					                            string.Format(Lang.Get("第{0}兵营"), 2));
					        break;
				        case 23:
					        MessageManager.Show(Lang.Get("{0}士兵已编入{1}"), _info.count,
					                            string.Format(Lang.Get("第{0}兵营"), 3));
					        break;
			        }
			        _produce.HarvestWithAction(_info.id, () =>
			        {
				        _D_RobotFactory d = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
				        if (d != null)
				        {
					        d.OnShow(_info.building_pos);
				        }
			        });
			        Game.Instance.AudioManager.PlaySound(AudioType.Sound, 25);
		        }
		        else if (_produce.Type == ProduceType.Mat)
		        {
			        _produce.HarvestWithAction(_info.id, () =>
			        {
				        _D_Workshop d = DialogManager.GetInstanceOfDialog<_D_Workshop>();
				        if (d != null)
				        {
					        d.OnShow(1);
				        }
			        });
		        }
		        else
		        {
			        _produce.Harvest(_info.id);
		        }
	        });
        // 加速
        _btnSpeedUp.onClick.AddListener(delegate
        {
            if (_produce.Type == ProduceType.Soldier)
            {
                DialogManager.Show<_D_SelectSpeedUp>().OnShowSoldier(_info, _produce);
            }
            else
            {
                // The cost comes from the team's remaining time for this item. When the stored
                // BuildingSpeedUp prompt value is false, gold is checked and the speed-up sent at
                // once; when true, a yes/no dialog asks first.
                int gold = DataItem.GetGoldConsumeBuyTime(_produce.GetLeftTime(_info.id), _produce.Type);
                if (!Uinfo.Instance.Prompt.GetValue((int) PromptType.BuildingSpeedUp))
                {
                    if (new ItemGold(gold).CheckWithFalseHandle())
                    {
                        _produce.Speedup(_info.id, null);
                        return;
                    }
                } else
                {
                    _AlertYesNoWithPrompt ret = _AlertWithPrompt.YesNo(
                    string.Format(Lang.Get("是否花费{0}{1}进行加速?"), gold, Cfg.Item.GetItemName((int) AssetType.Gold)),
                    gold,
                        Uinfo.Instance.Prompt.GetValue((int) PromptType.BuildingSpeedUp));
                    // On yes, the checkbox choice is saved before the gold check, and the dialog
                    // closes whether or not the gold suffices; Speedup is sent only on success.
                    ret.SetYesCallbackWithPrompt(() =>
                    {
                        Uinfo.Instance.Prompt.SetPrompt((int)PromptType.BuildingSpeedUp, ret.setPrompt);
                        if (new ItemGold(gold).CheckWithFalseHandle())
                        {
                            ret.Close();
                            _produce.Speedup(_info.id, null);
                        }
                        else
                        {
                            ret.Close();
                        }
                    }
                    );
                }
            }
        });

        // 事件通知兵营队列刷新
        EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
        // Both subscriptions are added in OnCreate and dropped only in OnConstructingFinish once
        // the row is destroyed; a buff event redraws through DoRefresh directly.
        EventCenter.Instance.GetNewBuff.AddListener(DoRefresh);
    }

    private void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        // ListView destroys rows without telling them, so a destroyed row drops its listeners here.
        if (gameObject == null)
        {
            EventCenter.Instance.ConstructingFinish.RemoveListener(OnConstructingFinish);
            EventCenter.Instance.GetNewBuff.RemoveListener(DoRefresh);
            return;
        }
        // Re-runs DoRefresh from the stored team and item, so the row redraws from whatever those
        // objects hold now.
        Refresh(_produce, _info);
    }

    public void RefreshTime(int leftTime)
    {
        // The clamped value only feeds the text; the slider uses the raw leftTime, so 30 left of
        // 120 total gives 1 - 30/120 = 0.75.
        int left = Math.Max(leftTime, 0);
        string strLeftTime = GLobal.TimeFormat(left);
        _slider.normalizedValue = 1 - (float) leftTime/ (float)_info.total_time;
        _leftTime.text = strLeftTime;
    }

    /// <summary>
    /// GetTeamId and GetProduceState read _info without a null check, unlike IsFree and IsUse.
    /// </summary>
    public int GetTeamId()
    {
        return _info.id;
    }
    public bool IsFree()
    {
        // A row with no item yet counts as free, and IsUse below also answers true for it, so both
        // can be true at once.
        return _info == null || _info.used == ProduceState.Free;
    }
    public bool IsUse()
    {
        return _info == null || _info.used == ProduceState.Use;
    }
    public ProduceState GetProduceState()
    {
        return _info.used;
    }
}
