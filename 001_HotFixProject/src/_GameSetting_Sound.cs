/*
 * Keeps two audio on/off settings in PlayerPrefs as 1f or 0f and applies them as volumes.
 * InitDefault applies the saved values at startup. The panel constructor binds a Sound toggle and
 * a BGM toggle; the BGM setting drives both music and ambient volume.
 */
using UnityEngine;

public class _GameSetting_Sound
{
    private _SetFunctionEnable _sound;
    private _SetFunctionEnable _bgm;
    private _SetFunctionEnable _amb;
    Transform transform;

    public static void InitDefault()
    {
        AudioManager.Instace.SoundVolume = PlayerPrefs.GetFloat("_gs_sound", 1f);
        AudioManager.Instace.BgmVolume = PlayerPrefs.GetFloat("_gs_bgm", 1f);
        // Ambient volume reads the "_gs_bgm" key as well, matching SetBGMEnable, which writes one
        // value for both.
        AudioManager.Instace.AmbientVolume = PlayerPrefs.GetFloat("_gs_bgm", 1f);
    }

    public _GameSetting_Sound(Transform trs)
    {
        transform = trs;
        _sound = new _SetFunctionEnable(transform.Find("Sound"));
        _bgm = new _SetFunctionEnable(transform.Find("BGM"));
        // Init first forces both toggles on and attaches handlers. InitSet then overwrites their
        // states from PlayerPrefs, so the saved values win.
        Init();
        InitSet();
    }

    /// <summary>
    /// 设置权限
    /// </summary>
    /// <param name="_enable"></param>
    private void SetSoundEnable(bool _enable)
    {
        if (_enable)
        {
            Game.Instance.AudioManager.SoundVolume = 1f;
            PlayerPrefs.SetFloat("_gs_sound", 1f);
        }
        else
        {
            Game.Instance.AudioManager.SoundVolume = 0f;
            PlayerPrefs.SetFloat("_gs_sound", 0f);
        }
    }

    /// <summary>
    /// Volumes are only ever set to full or zero, with no level in between.
    /// </summary>
    private void SetBGMEnable(bool _enable)
    {
        if (_enable)
        {
            Game.Instance.AudioManager.BgmVolume = 1f;
            Game.Instance.AudioManager.AmbientVolume = 1f;
            PlayerPrefs.SetFloat("_gs_bgm", 1f);
        }
        else
        {
            Game.Instance.AudioManager.BgmVolume = 0f;
            Game.Instance.AudioManager.AmbientVolume = 0f;
            PlayerPrefs.SetFloat("_gs_bgm", 0f);
        }
    }

    private void Init()
    {
        _sound.SetDefaultState(true)
            .OnEnableClick(() =>
            {
                SetSoundEnable(true);
            })
            .OnDisableClick(() =>
            {
                SetSoundEnable(false);
            });

        _bgm.SetDefaultState(true)
            .OnEnableClick(() =>
            {
                SetBGMEnable(true);
            })
            .OnDisableClick(() =>
            {
                SetBGMEnable(false);
            });
    }

    private void InitSet()
    {
        // Treats any saved value not approximately 1 as off; a missing key defaults to 1, so on.
        _bgm.SetDefaultState(Mathf.Approximately(PlayerPrefs.GetFloat("_gs_bgm", 1f), 1));
        _sound.SetDefaultState(Mathf.Approximately(PlayerPrefs.GetFloat("_gs_sound", 1f), 1));
    }
}
