/*
 * Drives one quick-use resource slot. When the item is owned it shows the count and a use button;
 * otherwise it shows a gold price and a buy-and-use button, or a commander-level lock for some
 * item ids. Refresh runs on each UpdatePlayerItem event and reads itemid, which the owner sets. A
 * click uses one bag item, or buys and uses one through the server, with prompt flag 8 deciding
 * whether a confirmation dialog comes first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _QuickItemRefresh : JDBehaviour
{
    /// <summary>
    /// Commander levels returned by GetLimitLv for two groups of item ids.
    /// </summary>
    const int limit1 = 45;
    const int limit2 = 70;

    Text _textPrice;
    Text _textLeftNum;
    Text _textNote;
    Button _btnUseItem;
    GameObject _buyButton;
    GameObject _buyLimit;
    Text _buyLimitText;

    public int itemid { get; set; }

    public override void Awake()
    {
        _textPrice = transform.Find<Text>("Btn_use/Nub/Text_price", true);
        _textLeftNum = transform.Find<Text>("Btn_use/Nub/Text_left", true);
        _textNote = transform.Find<Text>("Btn_use/Text_note", true);
        _btnUseItem = transform.Find<Button>("Btn_use", true);

        _buyButton = transform.Find( "Btn_use" ).gameObject;
        _buyLimit = transform.Find( "Obj_limit" ).gameObject;
        _buyLimitText = transform.Find<Text>( "Obj_limit/Text" , true);

        _btnUseItem.onClick.AddListener(UseItem);
        EventCenter.Instance.UpdatePlayerItem.AddListener(Refresh);
    }

    public void Refresh()
    {
        long num = Uinfo.Instance.Bag.GetItemCount(itemid);
        int lord = Uinfo.Instance.Player.Info.ulevel;
        // Owned items always take the use path; the level lock is checked only when none are
        // owned.
        if (num > 0)
        {
            _textNote.text = Lang.Get("使用");

            _textPrice.gameObject.SetActive(false);
            _textLeftNum.gameObject.SetActive(true);
            _textLeftNum.text = string.Format(Lang.Get("剩余数量： {0}"), num);

            _buyButton.SetActive( true );
            _buyLimit.SetActive( false );
        }
        else
        {
            // Example: an item mapped to limit1 with player level 30 hides the buy button and
            // shows the lock text with 45; level 45 or higher shows the buy button.
            if( lord < GetLimitLv( itemid ) )
            {
                _buyLimit.SetActive( true );
                _buyButton.SetActive( false );
                _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), GetLimitLv( itemid ) );
            }
            else
            {
                _buyLimit.SetActive( false );
                _buyButton.SetActive( true );
            }

            // Price and label are set even while locked; only the button object is hidden.
            _textNote.text = Lang.Get("购买并使用");
            _textPrice.gameObject.SetActive(true);
            _textLeftNum.gameObject.SetActive(false);
            _textPrice.text = Cfg.ShopItem.GetItemGoldPrice(itemid).ToString();
        }
    }

    void UseItem()
    {
        var info = Uinfo.Instance.Bag.GetItem(itemid);
        // A bag entry with count 0 is treated the same as a missing one and goes to the buy path.
        if (info != null && info.count != 0)
        {
            Uinfo.Instance.Bag.UseItemInBag(itemid, 1);
        }
        else
        {
            int price = Cfg.ShopItem.GetItemGoldPrice(itemid);
            string name = Cfg.Item.GetItemName(itemid);
            // Prompt flag 8 false: gold check, then immediate server purchase. True: a
            // confirmation alert with a prompt checkbox first.
            if (!Uinfo.Instance.Prompt.GetValue(8))
            {
                if (new ItemGold(price).CheckWithFalseHandle())
                {
                    Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(itemid, 1), data =>
                    {
                        // The reply lists costs and gains; each cost is subtracted and each gain
                        // added locally, so the bag reflects both the purchase and the use.
                        var costs = GlobalUtils.ParseItem(data.cost_items);
                        var gets = GlobalUtils.ParseItem(data.get_items);

                        for (int i = 0; i < costs.Length; i++)
                        {
                            Uinfo.Instance.AddItem(costs[i].id, -costs[i].count);
                        }

                        for (int i = 0; i < gets.Length; i++)
                        {
                            Uinfo.Instance.AddItem(gets[i].id, gets[i].count);
                        }

                        MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), name, 1);
                    });
                }
            }
            else
            {
                int opcode = 8;
                bool setPrompt = Uinfo.Instance.Prompt.GetValue(opcode);

                var alert = _AlertWithPrompt.YesNo( string.Format( Lang.Get("确定花费{0}氪晶购买{1}×1吗？"),
                    price, name ), price, setPrompt);

                alert.SetYesCallbackWithPrompt(() =>
                    {
                        // The checkbox state is saved before the gold check, so it persists even
                        // if the player cannot pay.
                        Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);

                        if (new ItemGold(price).CheckWithFalseHandle())
                        {
                            alert.Close();
						
                            Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(itemid, 1), data =>
                                {
                                    var costs = GlobalUtils.ParseItem(data.cost_items);
                                    var gets = GlobalUtils.ParseItem(data.get_items);

                                    for (int i = 0; i < costs.Length; i++)
                                    {
                                        Uinfo.Instance.AddItem(costs[i].id, -costs[i].count);
                                    }

                                    for (int i = 0; i < gets.Length; i++)
                                    {
                                        Uinfo.Instance.AddItem(gets[i].id, gets[i].count);
                                    }

                                    MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), name, 1);
                                });
                        }
                        else
                        {
                            alert.Close();
                        }
                    });
            }
        }
    }

    /// <summary>
    /// Unlisted ids return 0, so any player level passes the lock check in Refresh.
    /// </summary>
    public int GetLimitLv( int itemId )
    {
        switch( itemId )
        {
            case 10005:
            case 10006:
            case 10007:
                return limit1;
            case 10009:
            case 10010:
            case 10011:
                return limit2;
            default:
                return 0;
        }
    }
}
