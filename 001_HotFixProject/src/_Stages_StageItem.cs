using UnityEngine;

/// <summary>
/// One stage tile of the rebel stage map. The tile holds a normal look ("Normal") and a boss look
/// ("Boss", for the last stage of a row) of which the bound stage uses one, and the line ("Line")
/// that joins it to the stage before. Init is true while a stage is bound; a cleared tile is
/// reused by its row for another column.
/// </summary>
public class _Stages_StageItem
{
    public Transform transform { get; private set; }
    public bool Init { get; private set; }
    public cfg_rebel_dungeon _info { get; private set; }
    public P_Rebel_state _rebel_state { get; private set; }

    private _StageItem_Normal _normal;
    private _StageItem_Boss _boss;
    private _StageItem_Line _line;
    private bool _isBoss;

    public void OnCreate(Transform t)
    {
        transform = t;
        t.gameObject.SetActive(true);
        _normal = new _StageItem_Normal();
        _normal.OnCreate(t.Find("Normal"));
        _boss = new _StageItem_Boss();
        _boss.OnCreate(t.Find("Boss"));
        _line = new _StageItem_Line(t.Find("Line"));
        _normal.gameObject.SetActive(false);
        _boss.gameObject.SetActive(false);
        _line.Hide();
    }

    public void SetInfo(cfg_rebel_dungeon info, P_Rebel_state state)
    {
        _info = info;
        _rebel_state = state;
        Init = true;
        _isBoss = Cfg.Rebel.CheckBossRebel(info.mid);
        _normal.gameObject.SetActive(!_isBoss);
        _boss.gameObject.SetActive(_isBoss);
        if (_isBoss)
        {
            _boss.SetInfo(info, state);
        }
        else
        {
            _normal.SetInfo(info, state);
        }
    }

    public void RefreshUI()
    {
        if (!Init)
        {
            return;
        }
        if (_isBoss)
        {
            _boss.RefreshUI();
        }
        else
        {
            _normal.RefreshUI();
        }
    }

    /// <summary>
    /// The stage is not open yet: nothing is shown on the tile.
    /// </summary>
    public void SetEmpty()
    {
        _normal.SetEmpty();
        _boss.SetEmpty();
        _normal.gameObject.SetActive(false);
        _boss.gameObject.SetActive(false);
        _line.Hide();
    }

    /// <summary>
    /// Frees the tile for reuse: everything is cleaned and the stage data dropped.
    /// </summary>
    public void SetClear()
    {
        _line.StopAnime();
        _normal.SetEmpty(true);
        _boss.SetEmpty(true);
        _normal.gameObject.SetActive(false);
        _boss.gameObject.SetActive(false);
        _line.Hide();
        _info = null;
        _rebel_state = null;
        Init = false;
    }

    /// <summary>
    /// Locked look kept while the line towards this stage is being drawn.
    /// </summary>
    public void SetDefault()
    {
        if (_isBoss)
        {
            _boss.SetEmpty();
        }
        else
        {
            _normal.SetEmpty();
        }
    }

    /// <summary>
    /// Draws the line from the previous stage's tile to this one (unlocked once this stage has a
    /// state).
    /// </summary>
    public void InitLine(_Stages_StageItem pre)
    {
        if (pre == null || !pre.Init)
        {
            return;
        }
        _line.Init(pre.transform.position, transform.position, _rebel_state != null);
    }

    public void SetTransitionAnime(_Stages_StageItem before)
    {
        _line.InitByAnime(before, this);
    }

    public void StopTransitionAnime()
    {
        _line.StopAnime();
    }
}
