/*
 * Drives one slot of the tech research queue, built around a Transform rather than a ListItem.
 * Refresh stores the queue and the produce item and fetches talent info. DoRefresh then switches
 * the visible controls by ProduceState. After that the harvest effect is toggled, and every slot
 * that is not Free gets its step text and icon. The buttons are bound once in the constructor and
 * their lambdas read _produce and _info when clicked, so Refresh must come before any click.
 * RefreshTime can also be called on its own to update the countdown.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using System;

/// <summary>
/// 科技研究队列子项
/// </summary>
public class _TechProduceListItem  
{
    [Tooltip("研究阶段")]
    private Text _textStep;
    [Tooltip("科技icon")]
    private Image _icon;
    [Tooltip("生产状态的列表项")]
    private GameObject _busy;
    [Tooltip("空闲状态的列表项")]
    private GameObject _free;
    [Tooltip("正在生产的产品名称")]
    private Text _name;
    [Tooltip("生产完成剩余时间")]
    private Text _leftTime;
    [Tooltip("生产加速按钮")]
    private Button _btnSpeedUp;
    [Tooltip("免费生产加速按钮")]
    private Button _btnFreeSpeedUp;
    [Tooltip("生产收获按钮")]
    protected Button _btnHarvest;
    [Tooltip("生产进度条")]
    private Slider _slider;

    //读取信息
    public Transform transform { get; private set; }
    //生产信息项
    private P_ProduceItem _info;
    //队列信息
    private ProduceTeamInfo _produce;

    /// <summary>
    /// Fetched again on each Refresh. Its end_ts against server time decides whether the free
    /// speed-up button is offered.
    /// </summary>
    private P_TalentInfo _talentInfo;

    public _TechProduceListItem(Transform trans)
    {
        transform = trans;
        _textStep = transform.Find<Text>("Busy/TextTechStep");
        _icon = transform.Find<Image>("Busy/Icon/Icon");
        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _name = transform.Find<Text>("Busy/TextTechName");
        _leftTime = transform.Find<Text>("Busy/Slider/TextLeftTime");
        _btnSpeedUp = transform.Find<Button>("Busy/BtnSpeedup");
        _btnHarvest = transform.Find<Button>("Busy/BtnHarvest");
        _btnFreeSpeedUp = transform.Find<Button>("Busy/BtnFreeSpeedup");
        _slider = transform.Find<Slider>("Busy/Slider");
        // Runs after all lookups because it wires the buttons found above.
        InitButtons();
    }

    public void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
    {
        _produce = produceList;
        _info = info;
        _talentInfo = Uinfo.Instance.Talent.GetTechInfo();
        
        DoRefresh();

        // A finished slot gets the harvest effect, identified by 1028 under the harvest button. It
        // is created if it does not exist yet, otherwise shown again.
        if (info.used == ProduceState.Finish)
        {
            _btnSpeedUp.gameObject.SetActive(false);
            _btnFreeSpeedUp.gameObject.SetActive(false);
            var _bigEffect = EffectManager.FindEffect <RectBtnEffect>(_btnHarvest.transform, 1028); //研究收集完成特效
            if (_bigEffect == null)
            {
                new RectBtnEffect(_btnHarvest.transform, 12, 1028);
            }
            else
            {
                _bigEffect.ShowEffect();
            }
        }
        else
        {
            // In any other state an existing effect is hidden, so a reused slot does not keep it.
            var _bigEffect = EffectManager.FindEffect<RectBtnEffect>(_btnHarvest.transform, 1028);
            if (_bigEffect != null)
            {
                _bigEffect.HideEffect();
            }
        }
        // A Free slot shows no tech, so its pid is not read.
        if (info.used == ProduceState.Free)
            return;
        int pid = info.pid;
        var cfg = Cfg.Tech.GetTechData(pid);
        _textStep.text = Lang.Get("研究进度: ") + Uinfo.Instance.Tech.GetCurrentStep(pid) + "/" + cfg.totalstep;
        _icon.sprite = Cfg.Tech.GetTechIcon(pid);

        //新手引导。。。
        ExposedUI.Expose(new S_HarvestTechBtn(_btnHarvest,info.pid));
    }

    private void DoRefresh()
    {
        switch (_info.used)
        {
            case ProduceState.Free:
                SetBusy(false);
                break;
            case ProduceState.Busy:
                SetBusy(true);
                RefreshTime(_info.left_time);
                if (_name != null)
                {
                    _name.text = GetProductionName(_info);
                }
                // The free speed-up replaces the paid one while the talent end_ts is still after
                // ServerTimestamp and this item's talent_id is 0.
                if ((_talentInfo.end_ts - TimeManager.ServerTimestamp > 0) && _info.talent_id == 0)
                {
                    _btnSpeedUp.gameObject.SetActive(false);
                    _btnFreeSpeedUp.gameObject.SetActive(true);
                    _btnFreeSpeedUp.onClick.SetListener(() =>
                    {
                        string opcode = "techTalentAcc";
                        // Sends the item id as JSON. On reply it refreshes the tech production
                        // data and then re-shows tab 2 of _D_TechCenter.
                        string param = Json.ToJsonString(new
                        {
                            id = _info.id
                        });
                        Rpc.SendWithTouchBlocking(opcode, param, (data) =>
                        {
                            Uinfo.Instance.Produce.Tech.Refresh(() =>
                            {
                                _D_TechCenter dialog = DialogManager.GetInstanceOfDialog<_D_TechCenter>();

                                dialog._tab2.OnShow();
                            });
                        });
                    });
                }
                else
                {
                    _btnSpeedUp.gameObject.SetActive(true);
                    _btnFreeSpeedUp.gameObject.SetActive(false);
                }
                _btnHarvest.gameObject.SetActive(false);
                break;
            // A waiting slot shows an empty bar and the waiting text, with no speed-up or harvest.
            case ProduceState.Wait:
                SetBusy(true);
                _btnSpeedUp.gameObject.SetActive(false);
                _btnHarvest.gameObject.SetActive(false);
                _leftTime.text = Lang.Get("等待前一队列完成");
                _slider.normalizedValue = 0;
                if (_name != null)
                {
                    _name.text = GetProductionName(_info);
                }
                break;
            case ProduceState.Finish:
                SetBusy(true);
                if (_name != null)
                {
                    _name.text = GetProductionName(_info);
                }
                _leftTime.text = Lang.Get("完成");
                // Zeroes left_time on the stored item so that later reads see nothing remaining.
                _info.left_time = 0;
                _slider.normalizedValue = 1;
                _btnSpeedUp.gameObject.SetActive(false);
                _btnFreeSpeedUp.gameObject.SetActive(false);
                _btnHarvest.gameObject.SetActive(true);
                if (_name != null)
                {
                    _name.text = GetProductionName(_info);
                }
                break;
            default:
                // Any ProduceState outside these four cases throws.
                throw new Exception("Undefiend produceState: " + _info.used);
        }
    }

    private void SetBusy(bool isBusy)
    {
        _busy.SetActive(isBusy);
        _free.SetActive(!isBusy);
    }

    private string GetProductionName(P_ProduceItem info)
    {
        return string.Format(Lang.Get("{0} Lv.{1}"), Cfg.Tech.GetTechName(info.pid), Cfg.Tech.GetTechLv(info.pid));
    }

    public void RefreshTime(int leftTime)
    {
        // The text uses the time clamped at zero. The bar uses 1 - leftTime / total_time; for
        // example 300 of 1200 seconds left gives 0.75.
        int time = Math.Max(leftTime, 0);
        string timeStr = GLobal.TimeFormat(time);
        _slider.normalizedValue = 1 - (float)leftTime / _info.total_time;
        _leftTime.text = timeStr;
    }

    /// <summary>
    /// 绑定按钮事件
    /// </summary>
    private void InitButtons()
    {
        _btnHarvest.onClick.AddListener(() =>
        {
            _produce.Harvest(_info.id);
            Game.Instance.AudioManager.PlaySound(AudioType.Tip, 25);
        });
        _btnSpeedUp.onClick.AddListener(() =>
            {
                // The gold cost comes from the queue's remaining time for this item and the queue
                // Type.
                int gold = DataItem.GetGoldConsumeBuyTime(_produce.GetLeftTime(_info.id), _produce.Type);
                // Serves as the key for the player's prompt setting.
                const int opcode = 0;//协议号
                bool prompt = Uinfo.Instance.Prompt.GetValue(opcode);
                // When the prompt value is false, the gold check and speed-up happen at once with
                // no confirmation.
                if (prompt == false)
                {
                    var dianquanNeed = new ItemGold(gold);
                    if (dianquanNeed.CheckWithFalseHandle())
                    {
                        _produce.Speedup(_info.id);
                    }
                }
                else
                {
                    // Otherwise a Yes/No alert shows the cost and the name of item 10. On Yes it
                    // saves the prompt choice, closes the alert and speeds up only if the gold
                    // check passes.
                    var _AlertYNGold = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"),
                                                    gold, Cfg.Item.GetItemName(10)), gold, prompt);     //钻石价格

                    _AlertYNGold.SetYesCallbackWithPrompt(() =>
                    {
                        Uinfo.Instance.Prompt.SetPrompt(opcode, _AlertYNGold.setPrompt);
                        var dianquanNeed = new ItemGold(gold);
                        if (dianquanNeed.CheckWithFalseHandle())
                        {
                            _AlertYNGold.Close();
                            _produce.Speedup(_info.id);
                        }
                        else
                        {
                            _AlertYNGold.Close();
                        }
                    });
                }
            });
    }
}
