/*
 * A debug panel that switches between test and live server lists, starts package-update and
 * hot-update tests, and toggles the FPS display. Start selects the dropdown entry for the current
 * platform and wires every button. Most actions require the input field to match a constant; they
 * then set Config flags or switch PlatformSdk, broadcast through MainEventCenter and destroy the
 * panel. The FPS toggle and the cancel button need no input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class _SwitchServerList : MonoBehaviour
{
    [SerializeField,Tooltip("选择主服")]
    private Dropdown _ddPlatform;

    [SerializeField, Tooltip("输入密码")]
    private InputField _input;

    [SerializeField, Tooltip("切换到测试服列表")]
    private Button _btnTest;

    [SerializeField, Tooltip("切换到线上服列表")]
    private Button _btnNormal;

    [SerializeField, Tooltip("包更测试")]
    private Button _btnPackageUpdate;

    [SerializeField, Tooltip("热更测试")]
    private Button _btnHotUpdate;

    [SerializeField, Tooltip("开启/关闭FPS显示")]
    private Button _btnShowFps;

    [SerializeField, Tooltip("取消")]
    private Button _btnNo;


    /// <summary>
    /// Dropdown index i stands for Platforms[i], so the dropdown options must be in this list's
    /// order.
    /// </summary>
    private readonly List<string> Platforms;
    private const string Passwords = "yeswecan";
    //非内部正式包
    private const string Passwords2 = "noyoucant";

    public _SwitchServerList()
    {
        Platforms = new List<string>()
        {
            "local",
            "googleplay",
            "luobo",
            "googleplaynew"
        };
    }

    /// <summary>
    /// Checks only against Passwords; on a mismatch it shows a message and returns false, and the
    /// caller stops.
    /// </summary>
    private bool CheckPasswrods()
    {
        if (_input.text == Passwords)
        {
            return true;
        }
        else
        {
            MessageManagerOld.Show("密码错误！");
            return false;
        }
    }

    void Start()
    {
        // FindIndex returns -1 when the current platform name is not in the list.
        int platformIndex =
            Platforms.FindIndex(a => a.Equals(PlatformSdk.GetInstance().getPlatformName()));

        _ddPlatform.value = platformIndex;

        _btnTest.onClick.AddListener(() =>
        {
            if (!CheckPasswrods())
            {
                return;
            }
            Config.ForceGetRealServerList = false;
            MessageManagerOld.Show("切换到测试服列表");
            // Records the chosen entry as the test platform name, then switches to the local
            // platform and asks listeners to reload the server list.
            PlatformLocal.TestPlatformName = Platforms[_ddPlatform.value];
            PlatformSdk.Switch(PlatformType.Local);
            MainEventCenter.Instance.RefreshServerList.Broadcast();
            Close();
        });

        _btnNormal.onClick.AddListener(() =>
        {
            string pw = _input.text;
            // On the local platform the second constant is required: the real server list is
            // forced through Config and the panel closes without switching platform. Otherwise the
            // first constant passes and Switch is called with the current platform type.
            bool isClickInLuobo = PlatformSdk.PlatformType == PlatformType.Local;
            //如果是log，是内部测试包
            //不允许切换到线上服
            //需要重新下载sdk使用正式服切换到线上
            if (isClickInLuobo)
            {
                if (pw != Passwords2)
                {
                    MessageManagerOld.Show("内部测试包不允许切换到线上服!");
                    return;
                }
                MessageManagerOld.Show("切换到线上服列表");
                Config.ForceGetRealServerList = true;

                MainEventCenter.Instance.RefreshServerList.Broadcast();
                Object.Destroy(gameObject);
                return;
            }

            if (pw == Passwords)
            {
                MessageManagerOld.Show("切换到线上服列表");
                PlatformSdk.Switch(PlatformSdk.PlatformType);
                MainEventCenter.Instance.RefreshServerList.Broadcast();
                Object.Destroy(gameObject);
            }
            else
            {
                MessageManagerOld.Show("密码错误");
            }

        });

        _btnPackageUpdate.onClick.AddListener(() =>
        {
            if (!CheckPasswrods())
            {
                return;
            }
            // Both update tests set a Config flag before VersionManager.CheckUpdate; the
            // hot-update path also resets the stored version first.
            Config.TestPackagetUpdate = true;
            VersionManager.CheckUpdate();
            Close();
        });

        _btnHotUpdate.onClick.AddListener(() =>
        {
            if (!CheckPasswrods())
            {
                return;
            }
            Config.TestHotUpdate = true;
            VersionManager.ResetVersion();
            VersionManager.CheckUpdate();
            Close();
        });

        _btnShowFps.onClick.AddListener(() =>
        {
            MainEventCenter.Instance.SwitchFpsShown.Broadcast();
            Close();
        });

        // Cancel only closes the panel, changing no settings.
        _btnNo.onClick.AddListener(Close);
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
