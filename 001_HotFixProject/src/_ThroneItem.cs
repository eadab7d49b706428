/*
 * Drives one card of the throne hall. The constructor resolves the card's text, button and panel
 * children once. Refresh fills them from a config entry, the player's meeting progress and a
 * level. Comparing the entry id with the progress tid picks either a notice panel or the mission
 * panel, whose text and button action depend on the current step.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ThroneItem : MonoClass
{
    Text _lv;
    Text _desc;
    Text _mission;
    Text _progress;
    Button _get;
    Text _btnText;
    GameObject _obj1;
    GameObject _obj2;
    Text _note;
    GameObject _finish;

    cfg_thronehall _data;
    P_MeetingInfo _info;
    /// <summary>
    /// The level passed in by the caller, used only to look up the step-2 level requirement.
    /// </summary>
    int _lvCmd;
    public _ThroneItem(Transform trans) : base(trans)
    {
        _lv = trans.Find<Text>("Icon/Text_lv", true);
        _desc = trans.Find<Text>("Icon/Text_desc", true);

        _mission = trans.Find<Text>("Text/Mission/Text_mission", true);
        _progress = trans.Find<Text>("Text/Mission/Text_progress", true);
        _get = trans.Find<Button>("Text/Mission/Btn_get", true);
        _btnText = trans.Find<Text>("Text/Mission/Btn_get/Text_note", true);
        _obj1 = trans.Find("Text/Notice").gameObject;
        _obj2 = trans.Find("Text/Mission").gameObject;

        _note = trans.Find<Text>("Text/Notice/Text_note", true);
        _finish = trans.Find("Text/Mission/Obj_finish").gameObject;
    }

    public void Refresh(cfg_thronehall data, P_MeetingInfo info, int lv)
    {
        _data = data;
        _info = info;
        _lvCmd = lv;
        string param = string.Format(Lang.Get("Lv.{0}"), data.param);
        _lv.text = string.Format("<Color={0}>{1} {2}</Color>", _ColorConfig.GetQuaColorText(4), data.name, param);
        _desc.text = data.desc;
        // Cards are reused for different entries, so the finished marker is reset before each
        // fill.
        _finish.SetActive(false);
        // An entry whose id is below the current tid is already activated. Equal means it is the
        // active mission, and higher means it is not yet open.
        if (info.tid > data.id)
        {
            _obj1.SetActive(true);
            _obj2.SetActive(false);
            _note.text = Lang.Get("已激活");
            return;
        }
        if (info.tid == data.id)
        {
            _obj1.SetActive(false);
            _obj2.SetActive(true);
            // Step 0 offers to start the mission, step 1 tracks kills, and step 2 checks the
            // commander level.
            if (info.step == 0)
            {
                SetStep0View();
                return;
            }
            if (info.step == 1)
            {
                SetStep1View();
                return;
            }
            if (info.step == 2)
            {
                SetStep2View();
                return;
            }
        }
        else
        {
            _obj1.SetActive(true);
            _obj2.SetActive(false);
            _note.text = Lang.Get("未开启");
        }
    }

    void SetStep0View()
    {
        _btnText.text = Lang.Get("开启任务");
        _get.onClick.SetListener(() =>
        {
            Uinfo.Instance.StarMeeting.OpenThroneHallMission(_info.tid);
        });

        _mission.text = string.Format(Lang.Get("完成2步系列任务\n激活{0}"), _data.name);
        _progress.text = string.Empty;
    }
    void SetStep1View()
    {
        // Once the kill goal is met, the button advances to the next step. Otherwise it closes
        // every dialog and switches to the World scene unless that scene is already current.
        if (_info.finished)
        {
            _btnText.text = Lang.Get("进入下一步");
            _get.onClick.SetListener(() =>
            {
                Uinfo.Instance.StarMeeting.DoThroneHallMission(_info.tid);
            });
            _finish.SetActive(true);
        }
        else
        {
            _btnText.text = Lang.Get("前往");
            _get.onClick.SetListener(() =>
            {
                DialogManager.CloseAllDialog();
                if (_GameSceneManager.Instance.CurrentScene.Name != "World")
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                }
            });
        }
        _mission.text = string.Format(Lang.Get("本势力击杀{0}个{1}"), _data.monster_num, _data.monster_name);
        // Progress reads as done count over target, with the done count coloured green, for
        // example 3/10.
        _progress.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", _info.do_number, _data.monster_num);
    }
    void SetStep2View()
    {
        // The required level comes from the throne command config for the given level and this
        // entry's type and param.
        int needLv = Cfg.ThroneCmd.GetNeedLv(_lvCmd, _data.type, _data.param);

        int myLv = Uinfo.Instance.Player.Info.ulevel;
        _mission.text = string.Format(Lang.Get("指挥官等级{0}级可激活"), needLv);
        _progress.text = string.Format("<Color=#00ff33ff>{0}</Color>/{1}", myLv, needLv);
        // The button state follows the info's finished flag, not a comparison of myLv with needLv.
        // When not finished, the button only closes the throne hall dialog.
        if (_info.finished)
        {
            _btnText.text = Lang.Get("激活舰位");
            _get.onClick.SetListener(() =>
            {
                Uinfo.Instance.StarMeeting.FinishThroneHallMission(_info.tid);
            });
            _finish.SetActive(true);
        }
        else
        {
            _btnText.text = Lang.Get("前往");
            _get.onClick.SetListener(() =>
            {
                DialogManager.CloseDialog<_D_ThroneHall>();
            });
        }
    }
}
