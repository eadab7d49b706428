/*
 * Throne hall dialog showing the throne commander level and exp, a rotating task view, up to five
 * cube icons, and a notice for the current star meeting step. OnShow snapshots the meeting info,
 * records its finished flag and step, and draws everything. Refresh, fired by MeetingMissionFresh,
 * redraws from the new info. _finish and _step hold the last drawn state, so SetNotice types text
 * with DOText only when that state changed. On entering step 2 the cubes fly to the exp label, and
 * _delay holds back the notice until they land.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_ThroneHall : Dialog
{
    private Text _lv;
    private Text _exp;
    private Text _notice;
    private Text _note;

    private _ThroneRotate _rotate;
    private RectTransform[] _cube;
    private Button _left;
    private Button _right;
    /// <summary>
    /// World position of the exp label, used as the target the cubes fly to in CubeEffect.
    /// </summary>
    private Vector3 _aimPos;
    /// <summary>
    /// Seconds to delay the notice typing: 0 after SetCube and 0.8 after CubeEffect.
    /// </summary>
    private float _delay;
    private P_MeetingInfo _info;
    private bool _finish;
    private int _step;


    protected override void InitRef()
    {
        _lv = transform.Find<Text>("Main/Banner/Text_lv", true);
        _exp = transform.Find<Text>("Main/Banner/Text_exp", true);
        _notice = transform.Find<Text>("Main/Banner/Text_notice", true);
        _note = transform.Find<Text>("Main/Banner/Text_note", true);
        _left = transform.Find<Button>("Main/Inf/Btn_left", true);
        _right = transform.Find<Button>("Main/Inf/Btn_right", true);
        _cube = new RectTransform[] {
            transform.Find("Main/Inf/Cube/Img_icon (0)").GetComponent<RectTransform>(),
            transform.Find("Main/Inf/Cube/Img_icon (1)").GetComponent<RectTransform>(),
            transform.Find("Main/Inf/Cube/Img_icon (2)").GetComponent<RectTransform>(),
            transform.Find("Main/Inf/Cube/Img_icon (3)").GetComponent<RectTransform>(),
            transform.Find("Main/Inf/Cube/Img_icon (4)").GetComponent<RectTransform>(),
        };
        _rotate = transform.Find("Main/Inf/Content").gameObject.AddBehaviour<_ThroneRotate>();
        // _ThroneRotate calls back with 0 for the left button or 1 for the right one, to set
        // whether it can be pressed.
        _rotate.BtnSet = SetBtnInterAct;
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.MeetingMissionFresh.AddListener(Refresh);
        _aimPos = _exp.transform.position;
        _left.onClick.AddListener(_rotate.LeftClick);
        _right.onClick.AddListener(_rotate.RightClick);
        helpType = HelpType.StarMeeting;
    }

    public void OnShow()
    {
        _info = Uinfo.Instance.StarMeeting.Info;
        _finish = _info.finished;
        _step = _info.step;

        _rotate.Show(_info);
        SetNotice();
        SetCube();

        Uinfo.Instance.State.Refresh(() =>
        {
            int lv = Uinfo.Instance.State.Info.throne_lv;
            int exp = Uinfo.Instance.State.Info.throne_exp;
            var needExp = Cfg.ThroneCmd.GetExp(lv);
            _lv.text = String.Format(Lang.Get("{0}级王座统帅"), lv);
            _exp.text = String.Format(Lang.Get("EXP:{0}/{1}"),exp,needExp);
        });
    }

    private void SetCube()
    {
        _delay = 0;
        int i = 0;
        // Capped at the five cube slots. For example, do_number 7 shows five cubes and 3 shows
        // three.
        var number = _info.do_number > 5 ? 5 : _info.do_number;
        // Cubes are shown only in step 1. Otherwise i stays 0 and the loop below hides all five.
        if (_info.step == 1)
        {
            for (i = 0; i < number; i++)
            {
                _cube[i].gameObject.SetActive(true);
            }
        }
        // Continues from where the first loop stopped and hides the remaining slots.
        for (; i < 5; i++)
        {
            _cube[i].gameObject.SetActive(false);
        }
    }

    public void Refresh()
    {
        _info = Uinfo.Instance.StarMeeting.Info;
        _rotate.Refresh(_info);
        // Compares against _step from the previous draw, before SetNotice updates it, so the
        // fly-in plays once on the change into step 2.
        if (_step != _info.step && _info.step == 2)
            CubeEffect();
        else
            SetCube();
        SetNotice();
    }

    private void CubeEffect()
    {
        _delay = 0.8f;
        for (var i = 0; i < _cube.Length; i++)
        {
            if (!_cube[i].gameObject.activeSelf) continue;
            var pos = _cube[i].position;
            var j = i;
            // Each cube starts i/10 seconds after the previous one, moves for 0.5 s and shrinks
            // for 0.6 s. On completion it is hidden and its position and scale are restored so
            // SetCube can show it again. j copies i so each callback sees its own index.
            _cube[i].DOMove(_aimPos, 0.5f).SetDelay(i / 10f)
                .OnComplete(() =>
                {
                    _cube[j].gameObject.SetActive(false);
                    _cube[j].position = pos;
                });
            _cube[i].DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.6f).SetDelay(i / 10f)
                    .OnComplete(() => { _cube[j].localScale = Vector3.one; });
        }
    }

    private void SetNotice()
    {
        string str = string.Empty;
        _note.text = string.Empty;

        // A tid beyond the config count means every task is done. This check runs before any step
        // check.
        if (_info.tid > Cfg.ThroneHall.GetCount())
        {
            str = Lang.Get("王座厅任务已全部完成");
        }
        else if (_info.step == 0)
        {
            str = Lang.Get("请开启舰位任务");
        }
        else if (_info.step == 1)
        {
            if (_info.finished)
            {
                str = Lang.Get("让我们进行下一步试炼");
            }
            else
            {
                // Unfinished step 1 needs a valid tid to look up the monster name. A non-positive
                // tid throws.
                if (_info.tid <= 0)
                {
                    throw new Exception("starMeeting mission tid should >0 when step == 1 now =" + _info.tid);
                }
                var data = Cfg.ThroneHall.GetData(_info.tid);
                str = String.Format(Lang.Get("请前往宇宙挑战{0}"), data.monster_name);
            }
        }
        else if (_info.step == 2)
        {
            if (_info.tid <= 0)
            {
                throw new Exception("starMeeting mission tid should >0 when step == 2 now =" + _info.tid);
            }
            var lv = Uinfo.Instance.State.Info.throne_lv;
            var data = Cfg.ThroneHall.GetData(_info.tid);
            // Looks up the commander level needed for the task's target, and the radar level using
            // type 0 and param 0.
            var bLv = Cfg.ThroneCmd.GetNeedLv(lv, data.type, data.param);
            var radarLv = Cfg.ThroneCmd.GetNeedLv(lv, 0, 0);
            str = String.Format(Lang.Get("指挥官{0}级 激活{1} \n指挥官{2} 开启雷达建筑"), bLv, data.name, radarLv);
            _note.text = Lang.Get("王座统帅等级越高，激活所需指挥官等级越低");
        }
        // The text is animated only when the state changed. When a note is set, it types out one
        // second after the notice starts.
        if (_finish != _info.finished || _step != _info.step)
        {
            _notice.text = string.Empty;
            _notice.DOText(str, 1).SetDelay(_delay);
            _finish = _info.finished;
            _step = _info.step;
            if (_note.text != string.Empty)
            {
                var temp = _note.text;
                _note.text = string.Empty;
                _note.DOText(temp, 1).SetDelay(_delay + 1);
            }
        }
        else
            _notice.text = str;
    }

    /// <summary>
    /// which 0 is the left button and 1 the right one. Other values change nothing.
    /// </summary>
    private void SetBtnInterAct(int which, bool act)
    {
        if (which == 0)
        {
            _left.interactable = act;
        }
        if (which == 1)
        {
            _right.interactable = act;
        }
    }

}
