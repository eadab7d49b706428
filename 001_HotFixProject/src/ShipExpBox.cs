/*
 * Drives one ship-experience item slot: RefreshUI shows the owned count, a level lock or a paid
 * button, and holding the free button spends items continuously. Pointer-down and pointer-up
 * listeners toggle IsPressed. Update, registered for recurring calls, turns the hold into a
 * growing item count num, with faster steps the longer it is held. The pending count is sent as
 * one upgrade request on release, or as soon as the added experience reaches the next level. After
 * that, num restarts at zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShipExpBox : IUpdate
{

    private Button _btnFree;
    private Button _btnKr;
    private GameObject _box;
    private GameObject _lock;
    private Text _txtCount;
    private GameObject _pay;
    private Text _txtPrice;
    private Text _txtLockLv;
    private int _limitLv;

    private int _id;
    private int _price;
    private int _shipId;

    Transform transform;
    public GameObject gameObject { get; private set; }

    bool IsPressed;
    float timer;
    float timer1;
    int num;
    /// <summary>
    /// Step intervals in seconds that Trriger uses for holds under 2 s, under 3 s and longer.
    /// </summary>
    float[] trigger = new float[3] { 0.2f, 0.15f, 0.05f };

    public ShipExpBox(Transform trs, int limitLv)
    {
        transform = trs;
        gameObject = transform.gameObject;

        _btnFree = transform.Find<Button>("Button");
        _btnKr = transform.Find<Button>("ButtonPay");
        _box = transform.Find("Box").gameObject;
        _lock = transform.Find("Lock").gameObject;
        _txtCount = transform.Find<Text>("Box/TextCount");
        _pay = transform.Find("Pay").gameObject;
        _txtPrice = transform.Find<Text>("Pay/Text");
        _txtLockLv = transform.Find<Text>("Lock/TextLock");

        _limitLv = limitLv;

        // Only the free button gets hold handling; the paid button uses a click listener set in
        // RefreshUI.
        AddTriggerListener(_btnFree.gameObject, EventTriggerType.PointerDown, ButtonPressed);
        AddTriggerListener(_btnFree.gameObject, EventTriggerType.PointerUp, ButtonUp);

        //注册循环更新事件
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    public virtual void Init(int id, int shipId)
    {
        _shipId = shipId;
        Init(id, -1, null);
    }
    /// <summary>
    /// 加速消耗的氪晶数量会随着每天购买加速的次数增加而增加
    /// </summary>
    /// <param name="id"></param>
    /// <param name="price"></param>
    /// <param name="desc"></param>
    public virtual void Init(int id, int price, string desc)
    {
        _id = id;
        // A negative price takes the shop gold price unless the item passes CheckPrivilege, in
        // which case the passed value is kept.
        if (price < 0 && Cfg.Item.CheckPrivilege(id) == false)
        {
            _price = Cfg.ShopItem.GetItemGoldPrice(id);
        }
        else
        {
            _price = price;
        }

        _txtPrice.text = "" + _price;

        RefreshUI(_id);
    }

    /// <summary>
    /// 根据crate的数量刷新界面
    /// </summary>
    public void RefreshUI(int id)
    {
        long itemCount = Uinfo.Instance.Bag.GetItemCount(id);
        if (itemCount > 0)
        {
            _box.gameObject.SetActive(true);
            _lock.gameObject.SetActive(false);

            _txtCount.text = "x" + itemCount;
            _btnFree.gameObject.SetActive(true);
            _btnKr.gameObject.SetActive(false);
            _pay.SetActive(false);
        }
        else
        {
            _txtCount.text = "";
            //Lv解锁的控制
            if (_limitLv > 0)
            {

                // A level lock applies only when _limitLv is positive and the player is below it;
                // otherwise an empty slot offers the paid button.
                if (Uinfo.Instance.Player.Info.ulevel < _limitLv)
                {
                    _box.gameObject.SetActive(false);
                    _lock.gameObject.SetActive(true);

                    _btnFree.gameObject.SetActive(false);
                    _btnKr.gameObject.SetActive(false);
                    _pay.SetActive(false);

                    _txtLockLv.text = Lang.Get("Lv.") + _limitLv + " " + Lang.Get("开启");
                }
                else
                {
                    _box.gameObject.SetActive(true);
                    _lock.gameObject.SetActive(false);

                    _btnFree.gameObject.SetActive(false);
                    _btnKr.gameObject.SetActive(true);
                    _pay.SetActive(true);
                }
            }
            else
            {
                _box.gameObject.SetActive(true);
                _lock.gameObject.SetActive(false);

                _btnFree.gameObject.SetActive(false);
                _btnKr.gameObject.SetActive(true);
                _pay.SetActive(true);
            }
        }

        // The click handler is set again on every refresh; it charges the current shop gold price
        // rather than _price and upgrades with a single item.
        _btnKr.onClick.SetListener(() =>
        {
            Action updateDisplay = () =>
            {
                Game.Instance.AudioManager.PlaySound(AudioType.Music, 74);
                MessageManager.Show(Lang.Get("战舰升级成功！"));
                RefreshUI(_id);
            };
            int price = Cfg.ShopItem.GetItemGoldPrice(_id);
            var p = Uinfo.Instance.Prompt.GetValue(22);
            // When prompt flag 22 is off, the purchase goes straight to the gold check; otherwise
            // a confirmation with a prompt toggle is shown, and its choice is saved back under the
            // same flag.
            if (p == false)
            {

                ItemGold item = new ItemGold(price);
                if (item.CheckWithFalseHandle())
                {
                    Uinfo.Instance.ShipYard.UpgradeShip(_shipId, _id, 2, 1, updateDisplay);
                }
            }
            else
            {
                var opcode = 22;
                _AlertYesNoWithPrompt alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买并使用{1}吗？"), price, Cfg.Item.GetItemName(_id)), price, p);
                alert.SetYesCallbackWithPrompt(() =>
                {
                    Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
                    ItemGold item = new ItemGold(price);
                    if (item.CheckWithFalseHandle())
                    {
                        Uinfo.Instance.ShipYard.UpgradeShip(_shipId, _id, 2, 1, updateDisplay);
                    }
                    alert.Close();
                }
                );
            }
        });
    }

    public void RefreshText(int cut)
    {
        long itemCount = Uinfo.Instance.Bag.GetItemCount(_id);
        // Shows the owned count minus the items already counted in this hold; reaching zero or
        // below clears IsPressed, so Update sends what was gathered.
        long count = itemCount-cut ;
        _txtCount.text = "x" + count;
        if (count <= 0)
        {
            IsPressed = false;
            MessageManager.Show(Lang.Get("道具不足"));
        }
    }

    public void ButtonPressed(BaseEventData data) 
    {
        IsPressed = true;
    }

    public void ButtonUp(BaseEventData data)
    {
        IsPressed = false;
    }

    void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        // Reuses an existing EventTrigger or adds one, then appends an entry, so calling it twice
        // for the same event adds two listeners.
        var eventTigger = obj.GetComponent<EventTrigger>();
        if (eventTigger == null)
        {
            eventTigger = obj.AddComponent<EventTrigger>();
        }
        if(eventTigger.triggers.Count == 0)
        {
            eventTigger.triggers = new List<EventTrigger.Entry>();
        }
        
        UnityEngine.Events.UnityAction<BaseEventData> unityAction = action;
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(unityAction);
        //添加事件监听
        eventTigger.triggers.Add(entry);

    }

    public void Update()
    {
        //按下时大于1秒后开始加速
        var ship = Uinfo.Instance.ShipYard.FindShip(_shipId);
			if (IsPressed)
			{
				timer += Time.deltaTime;
				timer1 += Time.deltaTime;
				// During the first second num stays 1, so a short tap spends exactly one item when
				// released.
				if (timer < 1)
				{
					if (ship.ship_lv >= Uinfo.Instance.Player.Info.ulevel)
					{
						IsPressed = false;
						Alert.Ok(Lang.Get("战舰等级不能超过指挥官等级"));
						return;
					}
					num = 1;
					RefreshText(num);
				}
				else
				{
					if (ship.ship_lv >= Uinfo.Instance.Player.Info.ulevel)
					{
						IsPressed = false;
						Alert.Ok(Lang.Get("战舰等级不能超过指挥官等级"));
						return;
					}
					// timer1 is not reset during the first second, so the first step after 1 s
					// happens at once; later steps wait for the Trriger interval, for example one
					// step every 0.15 s at 2.5 s held.
					if (timer1 > Trriger(timer))
					{
						timer1 = 0;
						num++;
						RefreshText(num);
						//主界面播放动画
						EventCenter.Instance.ShipExpUIChanged.Broadcast(num * ShowExpChange(_id));
						var shipInfo = Uinfo.Instance.ShipYard.FindShip(_shipId);
                        var shipType = Cfg.Ship.GetShipType(shipInfo.ship_id);
                        // Example: item 14007 gives 5000 per item, so with ship_exp 12000 and
                        // 20000 needed for the next level, the request is sent when num reaches 2
                        // (10000 + 12000 ≥ 20000), and counting then restarts from zero.
                        if (num*ShowExpChange(_id) + shipInfo.ship_exp >= Cfg.Ship.GetShipLvUpExp(shipType, shipInfo.ship_lv + 1))
                        {
                            if (num != 0)
                            {
                                RespUpgrade(num);
                            }
							num = 0;
						}

					}
				}
			}
			else
            {
				// On release, any gathered items are sent as one request and all hold state is
				// cleared for the next press.
				if (num != 0)
				{
                    RespUpgrade(num);
				}
				num = 0;
				timer = 0;
				timer1 = 0;

			}

    }

    private void RespUpgrade(int num)
    {
        //回调发送请求
        Uinfo.Instance.AddItem(_id, -num, false);
        Uinfo.Instance.ShipYard.UpgradeShip(_shipId, _id, 1, num, () =>
        {
            RefreshUI(_id);
        });
    }

    float Trriger(float _timer)
    {
        // Picks the interval by hold time: 1.5 s gives 0.2, 2.5 s gives 0.15, and 3 s or more
        // gives 0.05.
        if (_timer < 2)
        {
            return trigger[0];
        }
        else if (_timer < 3)
        {
            return trigger[1];
        }
        else
        {
            return trigger[2];
        }
    }

    int ShowExpChange(int id)
    {
        // Experience per item for three item ids; any other id yields 0, so the level-up check
        // never fires and items are sent only on release.
        switch (id)
        {
            case 14007:
                return 5000;
            case 14008:
                return 20000;
            case 14009:
                return 100000;
            default:
                break;
        }
        return 0;
    }
}
