/*
 * Shows the rebel stages as a vertically scrolling list of rows, each keyed by its row index in
 * CurrentStages, with at most 40 rows loaded at once. OnShow checks the unlock and then calls
 * UpdateInfo, which fetches the user's rebel progress. RefreshChapter then picks a window of
 * stages, AddChapterStage builds or updates their rows, and WaitToScrollCenter centres the target
 * a frame later. Update drives dragging and inertia scrolling, and BgMove moves the backgrounds
 * with the list and loads rows near either edge. AddedFirstRow/AddedLastRow (top and bottom loaded
 * rows) and new_added_mid/old_added_mid (highest and lowest loaded mids) are shared by every
 * paging method and must stay consistent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;

public class _D_Stages : Dialog, IUpdate {

    /// <summary>
    /// BgMove loads more rows once the scroll position is within this many units of the top or
    /// bottom of the content.
    /// </summary>
    private const int MIN_BORDER_DISTANCE = 1440;
    /// <summary>
    /// Row cap enforced by AddNewRebelLine, which recycles the row at the opposite edge once this
    /// many rows are loaded.
    /// </summary>
    private const int MAX_ADDED_ROW_NUM = 40;
    /// <summary>
    /// Heights of a normal row and of a ConstellationRow row, used to shift the content when rows
    /// appear or disappear above the view.
    /// </summary>
    private const int REBEL_ROW_HEIGHT = 184;
    private const int REBEL_SPECIAL_ROW_HEIGHT = 430;

    /// <summary>
    /// Set in OnCreate to the most recently created dialog.
    /// </summary>
    public static _D_Stages Instance;

    private Canvas _bgCanvas;
    private Canvas _effectCanvas;
    private ListView _stageList;
    private RectTransform _listContent;
    private LayoutGroup _layoutContent;
    private ContentSizeFitter _sizeFitterContent;
    private RectTransform _scrollRect;
    private _Stage_UniverseBg _universe;
    private _Stage_ConstellationBg _constellation;
    private Button _btnShipSection;
    private Text _textSectionCount;
    private Camera _dialogCamera;

    /// <summary>
    /// The 100000 sentinel lies above any loaded mid, so the first `&lt;` comparison in
    /// AddChapterStage lowers it; Clean restores it.
    /// </summary>
    private int old_added_mid = 100000;
    private int cur_mid;
    private int next_mid;
    private List<cfg_rebel_dungeon> stage_infos;
    private Dictionary<int, _StageItem_Row> CurrentStages;

    /// <summary>
    /// Gates BgMove's paging and background movement; it is cleared while rows are being built and
    /// set again a frame later.
    /// </summary>
    private bool CanMove = false;
    /// <summary>
    /// Zero means "no baseline yet": BgMove records the content's world y and skips one move, so
    /// resetting it avoids a jump after the content shifts.
    /// </summary>
    private float preY = 0;
    /// <summary>
    /// Lowest loaded row index (bottom of the list); zero means nothing is loaded. AddedFirstRow is
    /// the highest loaded row.
    /// </summary>
    private int AddedLastRow = 0;
    private int AddedFirstRow = 0;
    private int new_added_mid = 0;

    /// <summary>
    /// The list is parked at _hidePos while rows are built and moved to _showPos once centred.
    /// </summary>
    private Vector3 _showPos = Vector3.zero;
    private Vector3 _hidePos = new Vector3(2000, 0, 0);



    public override bool IsFullScreen() {
        return true;
    }

    /// <summary>
    /// Registers the battle and section listeners; the button opens the detail dialog for next_mid,
    /// the next stage to challenge.
    /// </summary>
    protected override void OnCreate() {

        helpType = HelpType.Rebel;

        _dialogCamera = DialogManager.GetDialogCamera();

        CurrentStages = new Dictionary<int, _StageItem_Row>();
        Instance = this;

        EventCenter.Instance.RebelBattleEnd.AddListener(this.BattleEnd);
        EventCenter.Instance.RebelBattleGetRewards.AddListener(this.BattleReturn);
        EventCenter.Instance.RefreshShipSection.AddListener(this.RefreshShipSection);

        _btnShipSection.onClick.AddListener(delegate () {
            DialogManager.Show<_D_StageDetail>().OnShow(Cfg.Rebel.GetRebelDugeonData(next_mid), Uinfo.Instance.Stage.RebelStatesInfo[next_mid], next_mid);
        });
    }

    /// <summary>
    /// Resets all paging state to its empty values and hides the list. It runs on close, so the
    /// next OnShow starts from a first fetch.
    /// </summary>
    private void Clean() {
        KillMoveTweener();
        KillArrowTweener();
        focus_mid = -1;
        StageOpening = false;
        CanMove = false;
        AddedFirstRow = 0;
        AddedLastRow = 0;
        // The reset values match the "nothing loaded" tests: AddedLastRow <= 0 in AddChapterStage
        // and preY == 0 in BgMove.
        old_added_mid = 100000;
        new_added_mid = 0;
        preY = 0;
        _stageList.Clear();
        foreach (var item in CurrentStages.Values) {
            item.Clear(false);
        }
        CurrentStages.Clear();
        _stageList.ScrollRect.transform.localPosition = _hidePos;
    }

    /// <summary>
    /// Stage to centre on the next refresh: -1 means none, and GetTargetRebelItem sets it to 0 once
    /// consumed.
    /// </summary>
    private int focus_mid = -1;
    private bool StageOpening = false;

    /// <summary>
    /// mid selects a stage to centre on, and the default -1 centres next_mid. A second call while
    /// the dialog is open only stores focus_mid and does not rebuild.
    /// </summary>
    public void OnShow(int mid = -1) {

        _bgCanvas.sortingOrder = Canvas.sortingOrder - 2;//设置背景为最底层
        _bgCanvas.gameObject.SetSortingOrderToChildren(_bgCanvas.sortingOrder);//背景里的所有直接子节点都置成cavas层
        // Effects sit one order above the background and below the dialog canvas.
        _effectCanvas.sortingOrder = Canvas.sortingOrder - 1;

        // If feature 31 is locked, an alert is shown and the dialog closes when it is confirmed.
        if (!Cfg.IconOpen.IsUnlock(31)) {

            var dialog1 = Alert.Ok(Lang.Get("未发现叛军"));
            dialog1.SetCallback(() => {
                Close();
            });

            return;
        }

        focus_mid = mid;//需要定位显示的关卡

        if (StageOpening) {//已在显示情况下不用执行刷新
            return;
        }

        // Cleared only by Clean, so it stays set until the dialog closes.
        StageOpening = true;

        UpdateInfo();
    }

    protected override void OnClose() {
        Clean();
    }

    /// <summary>
    /// Takes the server path when nothing is loaded or the focus stage's row is absent; otherwise
    /// it rebuilds from the cached RebelStatesInfo.
    /// </summary>
    private void UpdateInfo() {

        RefreshShipSection();

        if (_stageList._listItems.Count == 0 || (focus_mid > 0 && GetRebelItem(focus_mid) == null)) {//首次拉取叛军数据
            CanMove = false;
            Uinfo.Instance.Stage.GetUserRebelInfo(delegate (getUserRebelInfo_r data) {
                next_mid = data.next_rebel;
                cur_mid = data.cur_rebel;
                if (focus_mid > next_mid) focus_mid = -1;//定位数据超出当时所知最高关卡
                RefreshChapter(() => { WaitToScrollCenter(); });
            });
        } else {//再次回到界面，刷新
            // Completes any running centring tween so it cannot fight the new scroll position.
            KillMoveTweener();
            if (focus_mid > next_mid) focus_mid = -1;
            RefreshChapter(() => { WaitToScrollCenter(); });
        }
    }

    /// <summary>
    /// 刷新某一关的情况
    /// </summary>
    /// <param name="battleMid"></param>
    public void Refresh(int battleMid) {

        // Passes WaitToScrollCenter through RefreshStage, but AddChapterStage runs with inBattle
        // set, so that callback is not invoked; only CanMove is re-enabled.
        Uinfo.Instance.Stage.GetUserRebelInfo(delegate (getUserRebelInfo_r data) {//先更新一下关卡情况
            next_mid = data.next_rebel;
            cur_mid = data.cur_rebel;
            RefreshStage(battleMid, () => { WaitToScrollCenter(); });//再刷新界面关卡详情
        });
    }

    /// <summary>
    /// Deferred one frame so that the layout has positioned the new rows before their world
    /// positions are read.
    /// </summary>
    private void WaitToScrollCenter() {

        _Scheduler.Instance.PerformInNextFrame(() => {
            if (CurrentStages.Count <= 0) return;

            int _row = ScrollToCenter();

            _stageList.ScrollRect.transform.localPosition = _showPos;

            // Both backgrounds are initialised from the centred row's viewport height and the
            // canvas pixel height so they line up with the list.
            float y = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[_row].transform.position).y;
            int pixelHeight = (int)Canvas.pixelRect.height;
            _constellation.Init(_row, y, pixelHeight);
            _universe.Init(_row, y, pixelHeight);
            CanMove = true;
        });
    }


    /// <summary>
    /// Re-enables paging a frame later, after the rows just added have been laid out.
    /// </summary>
    private void WaitToOpenMoveSwitch() {
        _Scheduler.Instance.PerformInNextFrame(() => {
            CanMove = true;
        });
    }

    /// <summary>
    /// 把目标关卡居中
    /// </summary>
    private int ScrollToCenter() {

        // Returns the centred item's row index, or 0 when the target stage has no loaded row.
        var rebelItem = GetTargetRebelItem();

        if (rebelItem != null) {
            Transform iTrans = rebelItem.transform;
            Transform content = _stageList.ScrollRect.content.transform;
            ScrollRect scrollRect = _stageList.ScrollRect;

            // Shifts the content by the distance from the item to the viewport centre, so the item
            // lands at the middle of the screen.
            content.position += _dialogCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f)) - iTrans.position;
            content.localPosition = Vector3.up * content.localPosition.y; //设置x为0

            // Clamps to the ScrollRect range, so stages near either end stop at the edge instead
            // of being centred.
            if (scrollRect.verticalNormalizedPosition > 1)
                scrollRect.verticalNormalizedPosition = 1;
            else if (scrollRect.verticalNormalizedPosition < 0)
                scrollRect.verticalNormalizedPosition = 0;

            return rebelItem._info.GetPos().y;

        } else {
            return 0;
        }
    }

    /// <summary>
    /// Prefers focus_mid over next_mid and marks the focus as consumed, so later refreshes centre
    /// on next_mid.
    /// </summary>
    private _Stages_StageItem GetTargetRebelItem() {

        var mid = focus_mid > 0 ? focus_mid : next_mid;//有指定关卡聚焦先聚焦到指定关卡
        focus_mid = 0;//约定赋值为0，表示本次已经处理了

        var pos = Cfg.Rebel.GetRebelDugeonPos(mid);
        var _rebel = GetRebelItem(pos);
        return _rebel;
    }

    /// <summary>
    /// Looks up the row by pos.y, then the item by column pos.x, and returns null if the row is not
    /// loaded.
    /// </summary>
    private _Stages_StageItem GetRebelItem(StagePos pos) {
        if (CurrentStages.ContainsKey(pos.y)) {
            return CurrentStages[pos.y].GetStageItem(pos.x);
        } else {
            return null;
        }
    }

    /// <summary>
    /// Returns null for a mid that the rebel config does not contain.
    /// </summary>
    private _Stages_StageItem GetRebelItem(int mid) {
        if (!Cfg.Rebel.CheckRebelExist(mid)) return null;
        var pos = Cfg.Rebel.GetRebelDugeonPos(mid);
        return GetRebelItem(pos);
    }

    /// <summary>
    /// Builds the initial window from the cached states in descending mid order, so the first stage
    /// creates the top row and the rest extend downward.
    /// </summary>
    private void RefreshChapter(Action callback = null) {

        var data = Uinfo.Instance.Stage.RebelStatesInfo;

        var stage_infos = new List<P_Rebel_state>();
        // Without a focus, it takes the highest stages: with 20 states, mids 20 down to 5.
        if (focus_mid <= 0) {
            int num = data.Count;
            int start_index = num >= 16 ? num - 15 : 1; ;//展示从数组前面算起的15个关卡，不足从第一个开始
            for (int i = num; i >= start_index; i--) {
                stage_infos.Add(data[i]);
            }
        } else {
            int num = data.Count;
            //有指定关卡
            int end_index = focus_mid + 6 > num ? num : focus_mid + 6;//目标关卡上方排六个，不足最后一个
            // With a focus, it takes up to 6 above and 8 below: focus 10 of 20 gives mids 16 down
            // to 2, and focus 5 starts at 1.
            int start_index = focus_mid - 8 > 1 ? focus_mid - 8 : 1;//共算15个，目标关卡下方算8个，不足第一个没事
            for (int i = end_index; i >= start_index; i--) {
                stage_infos.Add(data[i]);
            }
        }

        AddChapterStage(stage_infos, callback);
    }

    /// <summary>
    /// 刷新给定关卡间的所有连线
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    private void RefreshLineUntilEndFrame(Dictionary<int, P_Rebel_state> data, Action callback = null) {

        // Deferred so that every item has its final position before the lines are drawn.
        _Scheduler.Instance.PerformInNextFrame(() => {

            _Stages_StageItem preItem = null;

            // Each loaded item is linked to the previous loaded one in enumeration order; mids
            // without a loaded item are skipped, so the link spans the gap.
            foreach (var a in data.Values) {
                var _stu = GetRebelItem(a.mid);
                if (_stu != null) {
                    if (preItem == null) {
                        preItem = _stu;
                    } else {
                        _stu.InitLine(preItem);
                        preItem = _stu;
                    }
                }
            }

            if (callback != null) callback();
        });
    }

    private void RefreshNewLineUntilEndFrame() {

        // Redraws the lines from just below the current stage to the highest loaded mid: cur_mid 7
        // and new_added_mid 13 cover mids 6 to 13.
        var start = (cur_mid > 1 ? cur_mid - 1 : 1);
        var end = new_added_mid;

        var states = Uinfo.Instance.Stage.RebelStatesInfo;

        Dictionary<int, P_Rebel_state> stage_infos = new Dictionary<int, P_Rebel_state>();
        for (int i = start; i <= end; i++) {
            stage_infos.Add(i, states[i]);
        }

        RefreshLineUntilEndFrame(stage_infos, null);
    }

    /// <summary>
    /// 向下方追加新的叛军关卡
    /// </summary>
    private void AppendRebelStage() {

        // Mid 1 is the lowest stage, so nothing remains below it.
        if (old_added_mid == 1) {//如果已经展示到最后则不用添加了
            return;
        }

        var stage_infos = new List<P_Rebel_state>();

        var states = Uinfo.Instance.Stage.RebelStatesInfo;

        // Searches from 12 rows below the bottom row, with 1 as the floor: AddedLastRow 30 starts
        // at row 18.
        int checkedlastRow = AddedLastRow - 12 > 1 ? AddedLastRow - 12 : 1;//多算一行

        var mid = old_added_mid - 1;//下方插入起点为最先被添加的叛军队列中已添加过的最小叛军mid - 1

        // Walks down to the nearest row that has a starting mid in StartRowRebel.
        while (true) {
            if (!Cfg.Rebel.StartRowRebel.ContainsKey(checkedlastRow)) checkedlastRow--;
            else break;
        }

        var s_index = Cfg.Rebel.StartRowRebel[checkedlastRow];//从警觉上方最少一行开始计算到结尾

        // Appends from just below the lowest loaded mid down to that row's first mid, in
        // descending order as AddChapterStage expects.
        for (int i = mid; i >= s_index; i--) {
            stage_infos.Add(states[i]);
        }

        AddChapterStage(stage_infos);
    }

    /// <summary>
    /// 向上插入新的叛军关卡
    /// </summary>
    private void InsertRebelStage() {

        // Upward loading stops 6 stages past next_mid: with next_mid 50, nothing loads once
        // new_added_mid reaches 56.
        var end = next_mid + 6;
        if (new_added_mid >= end) {//如果已经加载到上限则不用添加了
            return;
        }

        var stage_infos = new List<P_Rebel_state>();

        var states = Uinfo.Instance.Stage.RebelStatesInfo;

        var dics = Cfg.Rebel.EndRowRebel;
        var last = Cfg.Rebel.LastRow;

        var mid = new_added_mid + 1;//上方插入的结束为叛军队里已经添加过的最大数字 + 1

        // Searches from 12 rows above the top row, capped at LastRow, then walks up to a row
        // listed in EndRowRebel.
        int checkedLastRow = AddedFirstRow + 12 < last ? AddedFirstRow + 12 : last;

        while (true) {
            if (!dics.ContainsKey(checkedLastRow)) checkedLastRow++;
            else break;
        }

        // The upper bound is that row's last mid, or next_mid + 6 if that is lower.
        var mid2 = dics[checkedLastRow] > end ? end : dics[checkedLastRow];

        for (int i = mid; i <= mid2; i++) {
            // Stops at the first mid that has no cached state.
            if (!states.ContainsKey(i)) break;
            stage_infos.Add(states[i]);
        }

        AddChapterStage(stage_infos);
    }

    /// <summary>
    /// Reloads the fought stage. When it was the current stage, it also loads 6 stages starting at
    /// next_mid so that newly unlocked ones appear.
    /// </summary>
    private void RefreshStage(int battleMid, Action callback = null) {

        if (stage_infos == null) stage_infos = new List<cfg_rebel_dungeon>();
        stage_infos.Clear();

        var brd = Cfg.Rebel.GetRebelDugeonData(battleMid);

        stage_infos.Add(brd);

        if (battleMid == cur_mid) {//需要加入新解锁的关卡才行
            stage_infos.AddRange(Cfg.Rebel.GetStages(next_mid, 6));
        }

        // The states are fetched for these configs and then merged in battle mode, which skips the
        // full line refresh.
        Uinfo.Instance.Stage.GetRebelStatesInfo(stage_infos, (data) => {
            AddChapterStage(data, callback, true);
        });
    }

    /// <summary>
    /// 插入或添加叛军关卡
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    /// <param name="inBattle"></param>
    private void AddChapterStage(List<P_Rebel_state> data, Action callback = null, bool inBattle = false) {

        // offsetY collects how far the content must move to keep the view still when rows are
        // added above it or removed from its top.
        int offsetY = 0;
        int preLastRow = AddedLastRow;
        int preFirstRow = AddedFirstRow;
        // Chooses which earlier edge row the universe background re-anchors to once the move is
        // done.
        bool addRebelToTop = false;

        // Paging stays off until the rows settle, so BgMove cannot start another load mid-build.
        CanMove = false;

        foreach (var state in data) {

            var brd = Cfg.Rebel.GetRebelDugeonData(state.mid);

            StagePos pos = brd.GetPos();
            int _row = pos.y;

            string sign = string.IsNullOrEmpty(brd.sign) ? null : brd.sign;

            // For a loaded row, only the item and sign are updated, and the known mid range is
            // widened.
            if (CurrentStages.ContainsKey(_row)) {//如果存在本行则刷新
                var si = CurrentStages[_row];
                si.SetStageItem(pos.x, brd, state);
                if (sign != null) si.Init(_row, sign);

                if (state.mid > new_added_mid) new_added_mid = state.mid;
                else if (state.mid < old_added_mid) old_added_mid = state.mid;

            } else if (AddedLastRow <= 0) {
                // First row loaded: both row bounds and both mid bounds start from this stage.
                var si = AddNewRebelLine().Init(_row, sign);
                si.SetStageItem(pos.x, brd, state);
                CurrentStages.Add(_row, si);
                new_added_mid = old_added_mid = state.mid;
                AddedFirstRow = AddedLastRow = _row;
            } else if (_row < AddedLastRow) {//向下加入新叛军

                // Every missing row from just below the bottom down to the stage's row is created;
                // the rows in between get no item, but they do get this stage's sign.
                for (int j = AddedLastRow - 1; j >= _row; j--) {

                    // At capacity, AddNewRebelLine removes the top row, so the content is moved
                    // down by that row's height. Layout is paused until the move completes.
                    if (CurrentStages.Count >= MAX_ADDED_ROW_NUM) {
                        //下方添加了新行，则偏移量做减法
                        offsetY -= Cfg.Rebel.ConstellationRow.Contains(AddedFirstRow) ? REBEL_SPECIAL_ROW_HEIGHT : REBEL_ROW_HEIGHT;
                        _layoutContent.enabled = false;//NOTE:此处非常关键，不然下面一直用的旧的Layout进行布局刷新，导致复用的叛军节点显示错误的叛军
                        _sizeFitterContent.enabled = false;
                    }

                    // The row is appended at the bottom, and the top row is recycled first if the
                    // cap is reached.
                    var srb = AddNewRebelLine().Init(j, sign);
                    CurrentStages.Add(j, srb);

                    if (j == _row) {
                        srb.SetStageItem(pos.x, brd, state);
                    }

                    // Moves the bottom bound down to each new row, ending at _row.
                    if (j < AddedFirstRow) AddedLastRow = j;
                }

                if (state.mid < old_added_mid) old_added_mid = state.mid;

            } else {//向上加入新叛军
                // Any other unloaded row lies above the top. Layout is paused for each such row,
                // since the content always moves here.
                addRebelToTop = true;
                _layoutContent.enabled = false;//NOTE:此处非常关键，不然下面一直用的旧的Layout进行布局刷新，导致复用的叛军节点显示错误的叛军
                _sizeFitterContent.enabled = false;

                for (int i = AddedFirstRow + 1; i <= _row; i++) { //最新的叛军大于最高行，添加新行
                    // Each inserted row pushes the content up by its height: one normal row and
                    // one constellation row give 184 + 430 = 614.
                    offsetY += Cfg.Rebel.ConstellationRow.Contains(i) ? REBEL_SPECIAL_ROW_HEIGHT : REBEL_ROW_HEIGHT;

                    var srb = AddNewRebelLine(false).Init(i, sign);
                    CurrentStages.Add(i, srb);

                    if (i == _row) {
                        srb.SetStageItem(pos.x, brd, state);
                    }

                    // Raises the top bound to each new row, ending at _row.
                    if (i > AddedFirstRow) AddedFirstRow = i;
                }

                if (state.mid > new_added_mid) new_added_mid = state.mid;
            }
        }

        // Both branches then open paging the same way. In battle mode the line refresh and
        // callback are skipped; otherwise the callback runs, or paging reopens if there is none.
        if (offsetY != 0) {//需要插入新关卡，则要补偿移位

            // A zero-length tween applies the offset. Layout and the size fitter come back only
            // after it completes, so the rebuilt layout uses the shifted content.
            _listContent.DOLocalMoveY(_listContent.localPosition.y + offsetY, 0).OnComplete(() => {
                _layoutContent.enabled = true;
                _sizeFitterContent.enabled = true;
                // Resets the BgMove baseline so that the jump caused by the offset is not passed
                // on to the backgrounds.
                preY = 0;

                // The universe background is re-anchored on the earlier edge row, which is still
                // loaded after the rows were added.
                var row = addRebelToTop ? preFirstRow : preLastRow;
                if (row > 0)
                    _Scheduler.Instance.PerformInNextFrame(() => { //NOTE:iOS10.x必须在下一帧执行不然显示错误

                        if (CurrentStages == null || !CurrentStages.ContainsKey(row))
                            return;

                        float y = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[row].transform.position).y;
                        _universe.Init(row, y, (int)Canvas.pixelRect.height);
                    });

                if (!inBattle) {
                    RefreshLineUntilEndFrame(Uinfo.Instance.Stage.RebelStatesInfo);//NOTE:一定要，不然打完战斗连线默认全断裂，因为新创建的连线就不做连线是否存在判断了而是直接断裂
                    if (callback != null) {
                        callback();
                    } else {
                        WaitToOpenMoveSwitch();
                    }
                } else {
                    WaitToOpenMoveSwitch();
                }

            });
        }
        else {
            if (!inBattle) {
                RefreshLineUntilEndFrame(Uinfo.Instance.Stage.RebelStatesInfo);
                if (callback != null) {
                    callback();
                } else {
                    WaitToOpenMoveSwitch();
                }

            } else {
                WaitToOpenMoveSwitch();
            }
        }
    }

    /// <summary>
    /// Creates a row at the bottom, or at the top when addToBottom is false. At 40 rows it first
    /// removes the row at the opposite edge and narrows the loaded row and mid bounds.
    /// </summary>
    private _StageItem_Row AddNewRebelLine(bool addToBottom = true) {

        if (CurrentStages.Count >= MAX_ADDED_ROW_NUM) {
            if (addToBottom) {
                // Adding at the bottom drops the top row, and new_added_mid becomes one less than
                // the value returned by its Clear.
                var preItem = CurrentStages[AddedFirstRow];
                _stageList.RemoveItem(preItem);
                CurrentStages.Remove(AddedFirstRow);

                var preMid = preItem.Clear();
                new_added_mid = preMid - 1;
                AddedFirstRow--;

            } else {
                // Adding at the top drops the bottom row, and old_added_mid becomes one more than
                // the value returned by its Clear(true).
                var preItem = CurrentStages[AddedLastRow];
                _stageList.RemoveItem(preItem);
                CurrentStages.Remove(AddedLastRow);

                var preMid = preItem.Clear(true);
                old_added_mid = preMid + 1;
                AddedLastRow++;
            }
        }

        if (addToBottom)
            return _stageList.AddItem<_StageItem_Row>();
        else
            return _stageList.InsertItem<_StageItem_Row>(-1);
    }

    /// <summary>
    /// 打完叛军战斗回来时
    /// </summary>
    /// <param name="battlelog"></param>
    private void BattleEnd(P_Battle battlelog) {

        // Losses and null logs change nothing.
        if (battlelog == null || battlelog.win != 1) return;

        var rItem = GetRebelItem(battlelog.mid);

        // Nothing to refresh when the won stage is not among the loaded rows.
        if (rItem == null) return;
        rItem.RefreshUI();
        // Redraws the line to the previous stage, which may not be loaded.
        if (battlelog.mid > 1) rItem.InitLine(GetRebelItem(battlelog.mid - 1));
    }

    /// <summary>
    /// Handles the return from a won battle.
    /// </summary>
    private void BattleReturn(P_Battle battlelog) {

        if (battlelog == null || battlelog.win != 1) return;

        var rItem = GetRebelItem(battlelog.mid);
        if (rItem == null) return;

        //已是最新叛军被首次挑战成功
        if (battlelog.mid == cur_mid && rItem._rebel_state.win_count == 1) {
            // On the first win of the current stage, lines up to the highest loaded mid are
            // redrawn so that the new path connects.
            if (new_added_mid > 1) RefreshNewLineUntilEndFrame();//此句是为了确保打完叛军连线能连得上

            var old_item = GetRebelItem(cur_mid);
            var new_item = GetRebelItem(next_mid);

            // The animation needs both the old and the new stage loaded and initialised; otherwise
            // it stops here.
            if (old_item == null || new_item == null || !old_item.Init || !new_item.Init) return;

            // Scrolls to the next stage and plays the transition from the stage just won.
            WaitToMoveToCenter(new_item);
            new_item.SetTransitionAnime(old_item);

        } else {
            rItem.RefreshUI();
            if (battlelog.mid > 1) rItem.InitLine(GetRebelItem(battlelog.mid - 1));
        }
    }

    /// <summary>
    /// The current centring tween; Clean and UpdateInfo complete it through KillMoveTweener.
    /// </summary>
    private Tween _tweener;

    /// <summary>
    /// 让目标处显示在正中间
    /// </summary>
    /// <param name="next_rebel"></param>
    private void WaitToMoveToCenter(_Stages_StageItem next_rebel) {

        // Deferred one frame; the backgrounds are re-anchored on next_mid's row before scrolling.
        _Scheduler.Instance.PerformInNextFrame(() => {

            int nextRow = Cfg.Rebel.GetRebelDugeonPos(next_mid).y;

            float y = DialogManager.GetDialogCamera().WorldToViewportPoint(CurrentStages[nextRow].transform.position).y;
            _constellation.Init(nextRow, y, (int)Canvas.pixelRect.height);
            _universe.Init(nextRow, y, (int)Canvas.pixelRect.height);

            Transform iTrans = next_rebel.transform;
            // Viewport point (0, 0.5) is the vertical middle of the screen; only its y is used for
            // the move.
            Vector3 screenPoint = new Vector3(0, 0.5f, transform.position.z);
            Vector3 worldPoint = _listContent.position + _dialogCamera.ViewportToWorldPoint(screenPoint) - iTrans.position;

            // Moves the content over 2 seconds and stops as soon as the scroll position leaves
            // 0..1, clamping it to the edge.
            _tweener = _listContent.DOMoveY(worldPoint.y, 2).OnUpdate(() => {
                var verticalPos = _stageList.ScrollRect.verticalNormalizedPosition;
                if (verticalPos > 1) {
                    _stageList.ScrollRect.verticalNormalizedPosition = 1;
                    _tweener.Kill();
                } else if (verticalPos < 0) {
                    _stageList.ScrollRect.verticalNormalizedPosition = 0;
                    _tweener.Kill();
                }
            });

        });
    }


    private void KillMoveTweener() {
        // Kill(true) completes the tween, leaving the content at its target.
        if (_tweener != null)
            _tweener.Kill(true);
    }

    /// <summary>
    /// 杀死本关箭头
    /// </summary>
    private void KillArrowTweener() {
        // Stops the transition animation on next_mid's item, if it is loaded.
        var rItem = GetRebelItem(Cfg.Rebel.GetRebelDugeonPos(next_mid));
        if (rItem != null)
            rItem.StopTransitionAnime();
    }

    /// <summary>
    /// Shows the bag count of item 34, formatted through GLobal.NumFormat.
    /// </summary>
    private void RefreshShipSection() {
        _textSectionCount.text = GLobal.NumFormat(Uinfo.Instance.Bag.GetItemCount(34));
    }

    /// <summary>
    /// -100 and 0 mark "no touch yet" for the last pointer y and the last sample time.
    /// </summary>
    private float originTouchY = -100;
    private bool isTouchDown;
    private float originTime;
    private float velocity;

    /// <summary>
    /// screenY is the visible height used as the scroll limit: content y stays within 0 and its
    /// height minus 1334.
    /// </summary>
    private readonly int screenY = 1334;//竖屏固定值
    private readonly int speedLimit = 7500;//速度为负数时最大速度约束
    private readonly float decayRate = 0.85f;//竖屏固定值 速度衰减率

    //竖屏使用滑动特效
    public void Update() {

        // Runs only while the dialog is showing.
        if (!IsShowing) return;

        // While the pointer is held, the first frame stores the start y, and each later frame
        // moves the content by that frame's delta, clamped to the scroll range.
        if (Input.GetMouseButton(0)) {

            float move = 0;
            var pos = Input.mousePosition.y;//垂直坐标
            if (originTouchY <= 0) {
                originTouchY = pos;
            } else {
                move = pos - originTouchY;
                originTouchY = pos;
            }

            if (Math.Abs(move) > 0.05f) {
                var toY = move + _listContent.localPosition.y;

                if (toY <= 0) {//防止滑动过头
                    _listContent.localPosition = Vector3.zero;

                } else if (toY > _listContent.rect.height - screenY) {//防止滑动过头
                    _listContent.localPosition = Vector3.up * (_listContent.rect.height - screenY);

                } else {
                    _listContent.localPosition += Vector3.up * move;
                }
            }

            // Velocity is the last frame's movement divided by the time since the previous sample.
            if (originTime < 0.01f) {
                originTime = Time.time;
            } else {
                float t = Time.time - originTime;
                velocity = move / t;
                originTime = Time.time;
            }

            isTouchDown = true;

        } else if (isTouchDown) {
            originTouchY = -100;
            // On release, velocity is clamped to ±7500 units per second and the samples are reset.
            if (velocity > speedLimit) {
                velocity = speedLimit;
            } else if (velocity < -speedLimit) {
                velocity = -speedLimit;
            }
            originTime = 0;
            isTouchDown = false;
        } else {
            // While coasting, velocity shrinks by 0.85 each frame: 7500 becomes 6375 after one
            // frame. Below 0.05 it stops and BgMove is skipped.
            if (Mathf.Abs(velocity) >= 0.05f) {
                velocity *= decayRate;//这里乘以帧率间隔的缩小值就是 指定float时间内速度衰减至原始值
            } else {
                velocity = 0;
                return;
            }

            // Coasting movement is clamped to the same range as dragging.
            float move = velocity * Time.deltaTime;

            var y = _listContent.localPosition.y;
            var lastY = move + y;

            if (lastY < 0) {//防止滑动过头
                _listContent.localPosition = Vector3.zero;

            } else if (lastY > _listContent.rect.height - screenY) {//防止滑动过头
                _listContent.localPosition = Vector3.up * (_listContent.rect.height - screenY);

            } else {
                _listContent.localPosition += Vector3.up * velocity * Time.deltaTime;
            }
        }
        // Each frame with drag or coasting input then loads more rows and moves the backgrounds.
        BgMove();
    }

    /// <summary>
    /// move is the scroll distance from the top, and moveTo is what remains below the viewport.
    /// Near the bottom, rows are appended; otherwise, near the top, rows are inserted.
    /// </summary>
    private void BgMove() {

        if (!CanMove) return;

        float move = _listContent.transform.localPosition.y;
        float moveTo = _listContent.sizeDelta.y - move - _scrollRect.rect.height;

        if (moveTo < MIN_BORDER_DISTANCE) {
            AppendRebelStage();
        } else if (move < MIN_BORDER_DISTANCE) {
            InsertRebelStage();
        }
        // The first call after a reset only records the baseline.
        if (Mathf.Abs(preY) <= 0.1f) {
            preY = _listContent.position.y;
            return;
        }

        // The backgrounds move by the content's world-y change since the last frame.
        float offsetY = _listContent.position.y - preY;

        _universe.Move(offsetY);
        _constellation.Move(offsetY);

        preY = _listContent.position.y;
    }

    /// <summary>
    /// Looks up the canvases, scroll parts and title button by path, and creates the list view on
    /// the scroll view.
    /// </summary>
    protected override void InitRef() {
        _bgCanvas = Find<Canvas>("BG");
        _effectCanvas = Find<Canvas>("EffCnvas");
        _listContent = Find<RectTransform>("Scroll View/Viewport/Content");
        _layoutContent = _listContent.GetComponent<LayoutGroup>();
        _sizeFitterContent = _listContent.GetComponent<ContentSizeFitter>();
        _scrollRect = Find<RectTransform>("Scroll View");
        _stageList = ListView.Create<_StageItem_Row>(_scrollRect);

        _universe = new _Stage_UniverseBg();
        _universe.OnCreate(Find<Transform>("BG/Universe"));

        _constellation = Find("BG/Constellation").gameObject.AddBehaviour<_Stage_ConstellationBg>();
        _btnShipSection = FindButton("Title/Button_Components");
        _textSectionCount = FindText("Title/Button_Components/Text");
    }
}
