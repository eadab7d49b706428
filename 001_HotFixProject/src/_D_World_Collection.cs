/*
 * Keeps bookmarked planet ids as a comma-separated string in PlayerPrefs under a per-user key.
 * OnShow reloads that string into an in-memory list, may add the given id at the front and save
 * it, and then rebuilds every row. Each row keeps its id and a reference back to the dialog, so
 * its two buttons call the dialog's Goto or Remove, and Remove saves and rebuilds again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world map's collection (bookmarked coordinates), kept per player in PlayerPrefs.
/// OnShow(-1) only lists them; OnShow(planetId) first adds that planet (the planet dialog's
/// collection button). A row jumps the world camera to its planet or removes it.
/// </summary>
public class _D_World_Collection : Dialog
{
    /// <summary>
    /// An add is refused with a message once the list already holds this many ids.
    /// </summary>
    private const int MaxCount = 50;

    private ListView _list;
    private GameObject _empty;
    /// <summary>
    /// Newest first; Load clears it and refills it from the stored string on every OnShow.
    /// </summary>
    private readonly List<int> _pids = new List<int>();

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

    private static string Key
    {
        // Built from the user id, so each account on the device has its own list.
        get { return "WorldCollection_" + User.Uid; }
    }

    public void OnShow(int planetId)
    {
        Load();
        // Only positive ids are added; 0 or -1 leaves the list as stored and just shows it.
        if (planetId > 0)
        {
            if (_pids.Contains(planetId))
            {
                MessageManager.Show(Lang.Get("该坐标已收藏"));
            }
            else if (_pids.Count >= MaxCount)
            {
                MessageManager.Show(string.Format(Lang.Get("收藏数量已达上限{0}"), MaxCount));
            }
            else
            {
                // Index 0 puts the newest bookmark at the top of the rows.
                _pids.Insert(0, planetId);
                Save();
                MessageManager.Show(Lang.Get("收藏成功"));
            }
        }
        Refresh();
    }

    private void Load()
    {
        _pids.Clear();
        // Tokens that fail to parse are skipped, so a key that was never saved gives an empty
        // list.
        foreach (var s in PlayerPrefs.GetString(Key, "").Split(','))
        {
            int pid;
            if (int.TryParse(s, out pid))
            {
                _pids.Add(pid);
            }
        }
    }

    private void Save()
    {
        // For example, ids 12 and 7 are written as "12,7" and read back in the same order.
        PlayerPrefs.SetString(Key, string.Join(",", _pids));
    }

    private void Refresh()
    {
        _list.Clear();
        foreach (int pid in _pids)
        {
            _list.AddItem<Item>().Refresh(pid, this);
        }
        _empty.SetActive(_pids.Count == 0);
    }

    private void Goto(int pid)
    {
        Close();
        WorldTrigger.Inst.SetNextTargetPos(pid);
    }

    private void Remove(int pid)
    {
        // List.Remove drops only the first match, which is enough because adding refuses
        // duplicates.
        _pids.Remove(pid);
        Save();
        Refresh();
    }

    public class Item : ListItem
    {
        private Text _textPos;
        private Button _btnGo;
        private Button _btnDelete;
        private int _pid;
        private _D_World_Collection _owner;

        public override void OnCreate()
        {
            _textPos = transform.FindText("TextPos", true);
            _btnGo = transform.FindButton("BtnGo", true);
            _btnDelete = transform.FindButton("BtnDelete", true);
            // The lambdas read _pid and _owner when clicked, so a reused row acts on whatever its
            // latest Refresh set.
            _btnGo.onClick.SetListener(() => _owner.Goto(_pid));
            _btnDelete.onClick.SetListener(() => _owner.Remove(_pid));
        }

        public void Refresh(int pid, _D_World_Collection owner)
        {
            _pid = pid;
            _owner = owner;
            // The shown coordinates are computed from the planet id and truncated to whole
            // numbers.
            WorldVector2 pos = WorldPosition.PlanetId_to_WorldPos(pid);
            _textPos.text = string.Format("X:{0} Y:{1}", (int)pos.x, (int)pos.y);
        }
    }
}
