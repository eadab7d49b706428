/*
 * Lets the player change their display name and pick one of six head icons, then submits both to
 * the server. InitRef finds the widgets and filters the name input, OnCreate wires every listener
 * once, and each OnShow reloads the player's current name and icon into the form. Confirming
 * requires a non-empty name and then goes through RequestChangeName. If the bag holds item 14005
 * the request goes out at once with type 1; otherwise a 500-cost yes/no prompt appears and, after
 * a gold check, the request is sent with type 2. Both success paths copy the reply into the local
 * player info, broadcast name and photo events, apply cost_items and close.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Reply shape of "changeUserName": uname and uphoto are copied into Uinfo.Instance.Player.Info,
/// and cost_items is handed to Uinfo.AddItem.
/// </summary>
public class ChangeNameInfo
{
    public string uname;
    public int uphoto;
    public string cost_items;
}

public class _D_ChangePlayerName : Dialog
{
    [SerializeField]
    public ToggleGroup m_iconGroup;
    [SerializeField]
    private Toggle[] m_iconList;
    [SerializeField]
    private InputField m_nameInput;
    [SerializeField]
    private Button m_randNameBtn;
    [SerializeField]
    private Button m_confirmBtn;
    [SerializeField]
    private Button m_cancelBtn;

    /// <summary>
    /// Index into m_iconList, sent to the server as the photo; it starts as the current uphoto and
    /// follows the selected toggle.
    /// </summary>
    private int m_iconId;
    private string m_name;
    // 1为修改免费芯片，2为修改付费芯片；
    private int m_type;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        m_iconGroup = transform.Find<ToggleGroup>("ScaleRoot/Head");
        m_iconList = new Toggle[]
        {
            transform.Find<Toggle>("ScaleRoot/Head/Photo_0"),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_1"),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_2"),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_3"),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_4"),
            transform.Find<Toggle>("ScaleRoot/Head/Photo_5"),
        };
        m_nameInput = transform.Find<InputField>("ScaleRoot/Name/Input/InputField");
        m_randNameBtn = transform.Find<Button>("ScaleRoot/Name/Btn_rand");
        m_confirmBtn = transform.Find<Button>("ScaleRoot/Button/Btn_confirm");
        m_cancelBtn = transform.Find<Button>("ScaleRoot/Button/Btn_cancel");

        // Returning '\0' from onValidateInput makes the InputField drop the character, so
        // surrogate halves (characters outside the Basic Multilingual Plane, such as most emoji)
        // can never be typed into the name.
        m_nameInput.onValidateInput += (string text, int charIndex, char addedChar) =>
        {
            return System.Char.GetUnicodeCategory(addedChar) == System.Globalization.UnicodeCategory.Surrogate ? '\0' : addedChar;
        };
    }

    protected override void OnCreate()
    {
        AddObserver();
    }

    public void OnShow()
    {
        Init();
    }

    private void Init()
    {
        InitData();
        InitUI();
    }

    // 初始化data
    private void InitData()
    {
        // 头像id使用当前的；
        m_iconId = Uinfo.Instance.Player.Info.uphoto;
        // 名字使用当前的；
        m_name = Uinfo.Instance.Player.Info.uname;
        // 默认使用免费芯片修改；
        m_type = 1;
    }

    // 初始化UI
    private void InitUI()
    {
        m_nameInput.text = m_name;
        // uphoto is used directly as an index, so it must be 0 to 5; turning the toggle on also
        // fires its onValueChanged listener, which sets m_iconId again to the same value.
        m_iconList[m_iconId].isOn = true;
    }

    //添加观察者（监听）
    private void AddObserver()
    {
        m_confirmBtn.onClick.AddListener(OnClickComfirm);
        m_cancelBtn.onClick.AddListener(OnClickCancel);
        m_randNameBtn.onClick.AddListener(OnClickRandName);

        // 修改头像；
        foreach (Toggle icon in m_iconList)
        {
            // The foreach variable is a fresh variable on each pass, so every lambda keeps its own
            // toggle; the sound plays for any value change, on or off.
            icon.onValueChanged.AddListener((bool isSelect) =>
            {
                Game.Instance.AudioManager.PlaySound(AudioType.Effect, 84);
                OnClickIcon(icon.gameObject, isSelect);
            });
        }
    }

    // 修改头像
    private void OnClickIcon(GameObject btn, bool isSelect)
    {
        if (isSelect)
        {
            // Substring(6) removes the "Photo_" prefix, e.g. "Photo_3" gives 3, so the toggle
            // objects must keep that naming; deselection events leave m_iconId unchanged.
            m_iconId = int.Parse(btn.name.Substring(6));
        }
    }

    #region 随机取名

    //随机取名
    private void OnClickRandName()
    {
        // Only the input text is filled here; m_name picks up the random name when confirm reads
        // the field.
        Rpc.SendWithTouchBlocking("getRandName", null, (string data) =>
        {
            m_nameInput.text = data;
        }
        );
    }
    #endregion

    #region 确认
    //确认修改
    private void OnClickComfirm()
    {
        // Reading the field at confirm time means a typed name and a random name are handled the
        // same way.
        m_name = m_nameInput.text;
        if (string.IsNullOrEmpty(m_name))
        {
            Alert.Ok(Lang.Get("请输入名字！"));
            return;
        }

        RequestChangeName();
    }
    #endregion

    #region 取消
    //取消修改
    private void OnClickCancel()
    {
        Close();
    }
    #endregion

    // 请求服务器修改名字
    private void RequestChangeName()
    {
        // 检测身份芯片的数量；
        var itemBag = Uinfo.Instance.Bag;
        if (itemBag.GetItemCount(14005) > 0)
        {
            m_type = 1;

            Rpc.SendWithTouchBlocking<ChangeNameInfo>("changeUserName", Json.ToJsonString(m_name, m_type, m_iconId), (data) =>
            {
                // Success
                Uinfo.Instance.Player.Info.uname = data.uname;
                Uinfo.Instance.Player.Info.uphoto = data.uphoto;

                EventCenter.Instance.UpdatePlayerName.Broadcast();
                EventCenter.Instance.UpdatePlayerPhoto.Broadcast();

                Uinfo.Instance.AddItem(data.cost_items);

                MessageManager.Show(Lang.Get("个人信息修改成功"));
                Close();
            });
        }
        else
        {
            // 使用付费的身份芯片；
            m_type = 2;

            // 检测是不是二次提示；
            int opcode = 21;
            // The stored prompt flag for opcode 21 goes into the alert, and on Yes the alert's
            // setPrompt is written back, so the player's choice is kept for the next purchase.
            bool isPrompt = Uinfo.Instance.Prompt.GetValue(opcode);

            const int cost = 500;
            _AlertYesNoWithPrompt _alert = _AlertWithPrompt.YesNo(
                string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), cost, Lang.Get("身份芯片")),
                cost,
                isPrompt);

            _alert.SetYesCallbackWithPrompt(() =>
            {
                Uinfo.Instance.Prompt.SetPrompt(opcode, _alert.setPrompt);
                var itemGold = new ItemGold(cost);
                // The request is only sent when the gold check passes; on failure the alert is
                // simply closed and nothing is sent.
                if (itemGold.CheckWithFalseHandle())
                {
                    _alert.Close();
                    Rpc.SendWithTouchBlocking<ChangeNameInfo>("changeUserName", Json.ToJsonString(m_name, m_type, m_iconId), (data2) =>
                    {
                        // Success
                        Uinfo.Instance.Player.Info.uname = data2.uname;
                        Uinfo.Instance.Player.Info.uphoto = data2.uphoto;

                        EventCenter.Instance.UpdatePlayerName.Broadcast();
                        EventCenter.Instance.UpdatePlayerPhoto.Broadcast();

                        Uinfo.Instance.AddItem(data2.cost_items);

                        // The paid path shows an Ok alert on top of the same success message used
                        // by the free path.
                        Alert.Ok(Lang.Get("道具购买成功，人物信息已修改"));

                        MessageManager.Show(Lang.Get("个人信息修改成功"));
                        Close();
                    });
                }
                else
                {
                    _alert.Close();
                }
            });
        }

    }
}
