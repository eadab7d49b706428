/*
 * Shows one head-frame choice in a list and lets the player equip it. OnCreate caches the child
 * objects and wires the wear button once. Refresh is called for each row: it stores the item id
 * and a redraw callback, turns on at most one of three frame backgrounds with a name and
 * description, and sets the lock, worn-marker and wear-button visibility. The wear handler reads
 * whatever the last Refresh stored. It refuses a non-zero id the bag holds none of, and otherwise
 * asks the player object to select that frame, running the stored callback when the selection
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadItem : ListItem
{
    private GameObject _head1;
    private GameObject _head2;
    private GameObject _head3;
    private GameObject _lock;
    private GameObject _wearing;
    private Image _head;
    private Text _name;
    private Text _desc;
    private Button _wear;
    private GameObject _notHave;

    /// <summary>
    /// Id 0 is the starting frame: the click handler skips the ownership check for it, and Refresh
    /// gives it fixed text instead of item lookups.
    /// </summary>
    private int _itemId;
    /// <summary>
    /// Replaced on every Refresh and invoked only after a successful selection, so the owning list
    /// can redraw which row is worn.
    /// </summary>
    private System.Action _refresh;

    public override void OnCreate()
    {
        _head1 = transform.Find("Img_bg1").gameObject;
        _head2 = transform.Find("Img_bg2").gameObject;
        _head3 = transform.Find("Img_bg3").gameObject;
        _lock = transform.Find("Img_lock").gameObject;
        _wearing = transform.Find("Img_wearing").gameObject;
        _head = transform.Find<Image>("Img_head");
        _name = transform.Find<Text>("Text_name");
        _desc = transform.Find<Text>("Text_desc");
        _wear = transform.Find<Button>("Btn_wear");
        _notHave = transform.Find("Obj_note").gameObject;

        // Added once, but it reads _itemId and _refresh at click time, so a reused row acts on its
        // latest Refresh.
        _wear.onClick.AddListener(() =>
        {
            // For example, id 13008 with a bag count of 0 shows the alert and sends nothing, while
            // id 0 goes straight to SelectHeadFrame.
            if (_itemId != 0 && Uinfo.Instance.Bag.GetItemCount(_itemId) == 0)
            {
                Alert.Ok(Lang.Get("未获得该物品,暂时无法佩戴"));
                return;
            }

            Uinfo.Instance.Player.SelectHeadFrame(_itemId, () =>
            {
                if (_refresh != null)
                {
                    _refresh();
                }
            });
        });
    }

    public void Refresh(bool locked, bool wearing, int itemId, int head, System.Action refresh)
    {
        // All three backgrounds are hidden first so a reused row loses its previous one. An id
        // matching no case leaves every background hidden and keeps the old name and description
        // text.
        _head1.SetActive(false);
        _head2.SetActive(false);
        _head3.SetActive(false);

        _itemId = itemId;
        _refresh = refresh;

        switch (_itemId)
        {
            case 0:
                _name.text = Lang.Get("铜冠头饰");
                _desc.text = Lang.Get("初始头像框");
                _name.color = new Color(0.8f, 0.7f, 0.5f);
                _head1.SetActive(true);
                break;

            case 13008:
                IItemForShow it_1 = ItemHelper.CreateItemForShow(13008, 1);
                _name.text = it_1.GetName();
                _desc.text = it_1.GetDesc();
                _name.color = new Color(0.9f, 0.9f, 0.9f);
                _head2.SetActive(true);
                break;

            case 13007:
                IItemForShow it_2 = ItemHelper.CreateItemForShow(13007, 1);
                _name.text = it_2.GetName();
                _desc.text = it_2.GetDesc();
                _name.color = new Color(1f, 0.8f, 0f);
                _head3.SetActive(true);
                break;
        }


        // When locked, the wear button, worn marker and portrait are all hidden. When unlocked,
        // the lock is hidden and either the worn marker or the wear button shows.
        if (locked)
        {
            _lock.SetActive(true);
            _notHave.SetActive(true);
            _wear.gameObject.SetActive(false);
            _head.gameObject.SetActive(false);
            _wearing.SetActive(false);
        }
        else
        {
            _lock.SetActive(false);           
            _notHave.SetActive(false);

            if (wearing)
            {
                _head.gameObject.SetActive(true);
                // The portrait is taken from the player's current photo in player info.
                _head.sprite = Cfg.Role.GetHeadIcon(Uinfo.Instance.Player.Info.uphoto);

                _wearing.SetActive(true);
                _wear.gameObject.SetActive(false);
            }
            else
            {
                _head.gameObject.SetActive(false);
                _wearing.SetActive(false);
                _wear.gameObject.SetActive(true);
            }
        }
    }
}
