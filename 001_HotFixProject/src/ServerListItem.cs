/*
 * Binds one server entry to a reused list row. OnCreate caches the child widgets and sets the
 * click listener once, and Refresh can then be called again and again to rebind the row to another
 * server. With a null server the row shows a prompt to pick one, hides the tag and commander, and
 * clicks do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One server row of the server list: name coloured by the server's state, the "new" tag, the
/// commander the player has there (head, name, level; uid 0 = none). Clicking it picks the server.
/// Server states: 0 normal, 1 new, 2 busy, 3 full, 4 maintenance.
/// </summary>
public class ServerListItem : ListItem
{
    private Text _textName;
    private GameObject _imgNew;
    private GameObject _objPlayer;
    private Image _imgHead;
    private Text _textPlayer;
    private Button _btn;
    private ServerInfo _info;
    private Action<ServerInfo> _onClick;

    /// <summary>
    /// States 0 and 1, and any value outside 0 to 4, fall through to the green default; for
    /// example, state 3 gives red (1, 0.3, 0.3).
    /// </summary>
    public static Color GetServerNameTextColor(int state)
    {
        switch (state)
        {
            case 2: return new Color(1f, 0.8f, 0.2f);
            case 3: return new Color(1f, 0.3f, 0.3f);
            case 4: return Color.gray;
            default: return new Color(0.4f, 1f, 0.4f);
        }
    }

    public static bool IsNewServer(int state)
    {
        return state == 1;
    }

    public override void OnCreate()
    {
        _textName = transform.FindText("TextName", true);
        _imgNew = transform.Find("New").gameObject;
        _objPlayer = transform.Find("Player").gameObject;
        _imgHead = transform.Find<Image>("Player/Head", true);
        _textPlayer = transform.FindText("Player/Text", true);
        _btn = transform.GetComponent<Button>();
        // The listener reads _info and _onClick when clicked, so Refresh only swaps those fields
        // and never adds listeners.
        _btn.onClick.SetListener(() =>
        {
            if (_info != null && _onClick != null)
            {
                _onClick(_info);
            }
        });
    }

    public void Refresh(ServerInfo info, Action<ServerInfo> onClick)
    {
        _info = info;
        _onClick = onClick;
        if (info == null)
        {
            _textName.text = Lang.Get("请选择服务器");
            _imgNew.SetActive(false);
            _objPlayer.SetActive(false);
            return;
        }
        _textName.text = info.name;
        _textName.color = GetServerNameTextColor(info.state);
        _imgNew.SetActive(IsNewServer(info.state));
        _objPlayer.SetActive(info.uid > 0);
        // Head and text are set only when a commander exists; otherwise the hidden player block
        // keeps the previous server's values.
        if (info.uid > 0)
        {
            _imgHead.sprite = Cfg.Role.GetHeadIcon(info.uphoto);
            _textPlayer.text = info.uname + " " + Lang.Get("Lv.") + info.ulevel;
        }
    }
}
