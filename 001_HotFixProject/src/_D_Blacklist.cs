/*
 * Shows the chat black list. OnShow asks the black list to reload from the server and redraws in
 * its callback. Refresh rebuilds the rows from GetBlackList and shows the empty hint when there
 * are none. Each row's button passes its buid to Unblock; on success Unblock shows a message and
 * redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chat black list: every blocked commander (head, name, level, state) with a button to take
/// him off the list. The list is fetched from the server on each show.
/// </summary>
public class _D_Blacklist : Dialog
{
    private ListView _list;
    private GameObject _empty;

    protected override void InitRef()
    {
        _list = ListView.Create<Item>(transform.Find("Main/Scroll View"));
        _empty = transform.Find("Main/Empty").gameObject;
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
    }

    public void OnShow()
    {
        Uinfo.Instance.BlackList.Refresh(Refresh);
    }

    private void Refresh()
    {
        _list.Clear();
        // When the list has 0 entries, the rows stay cleared and the empty hint is shown.
        var blocks = Uinfo.Instance.BlackList.GetBlackList();
        foreach (P_Block block in blocks)
        {
            _list.AddItem<Item>().Refresh(block, this);
        }
        _empty.SetActive(blocks.Count == 0);
    }

    private void Unblock(int uid)
    {
        Uinfo.Instance.BlackList.UnblockChatUid(uid, () =>
        {
            MessageManager.Show(Lang.Get("已移除黑名单"));
            // Redraws from what GetBlackList returns now, without another server refresh.
            Refresh();
        });
    }

    public class Item : ListItem
    {
        private Image _imgHead;
        private Text _textName;
        private Text _textLevel;
        private Text _textState;
        private Button _btnRemove;
        private P_Block _info;
        private _D_Blacklist _owner;

        public override void OnCreate()
        {
            _imgHead = transform.Find<Image>("Head/Icon", true);
            _textName = transform.FindText("TextName", true);
            _textLevel = transform.FindText("TextLevel", true);
            _textState = transform.FindText("TextState", true);
            _btnRemove = transform.FindButton("BtnRemove", true);
            // Reads _info at click time; Refresh sets it before the row can be clicked.
            _btnRemove.onClick.SetListener(() => _owner.Unblock(_info.buid));
        }

        public void Refresh(P_Block info, _D_Blacklist owner)
        {
            _info = info;
            _owner = owner;
            _imgHead.sprite = Cfg.Role.GetHeadIcon(info.uphoto);
            _textName.text = info.uname;
            _textLevel.text = Lang.Get("Lv.") + info.ulevel;
            _textState.text = GameText.GetStateName(info.ustate);
        }
    }
}
