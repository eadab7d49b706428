/*
 * Shows floating text hints, item reward popups, a pooled combat-power effect and a ship
 * attribute-change panel, all built lazily by Init under a root that survives scene loads. Show,
 * ShowRewards and Show(change) call Init on first use, take a view from a pool and record it in a
 * showing list. Each pooled view gets a destroy callback (DestroyMessage, DestroyReward or the
 * CEPromote lambda) that takes it off its list and puts it back, so views are reused instead of
 * rebuilt. Destroy tears this down and clears _hasInited so the next call rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 消息管理器，显示飘字，显示获得的道具
/// </summary>
public static class MessageManager
{
    // 默认的池大小
    private const int DefaultPoolSize = 8;

    /// <summary>
    /// 要显示的被占用的hint
    /// </summary>
    private static readonly List<_Hint> _showingList = new List<_Hint>(16);

    /// <summary>
    /// 要显示的被占用的"获得的道具的hint"
    /// </summary>
    private static readonly List<_HintReward> _showingRewards = new List<_HintReward>(16);

    /// <summary>
    /// 根节点，放置所有的提示信息
    /// </summary>
    private static Transform _root;

    /// <summary>
    /// 3D合力特效
    /// </summary>
    private static Transform _effectRoot;

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    private static bool _hasInited;

    /// <summary>
    /// 连续飘出hint的时间为deltaTime
    /// </summary>
    private static float _nextTime = 0f;

    /// <summary>
    /// hint飘出的最小时间间隔
    /// </summary>
    private static float _deltaTime = 0.5f;

    /// <summary>
    /// 信息池
    /// </summary>
    private static Pool<_Hint> _pool;

    /// <summary>
    /// 道具奖励池
    /// </summary>
    private static Pool<_HintReward> _poolReward;

    /// <summary>
    /// 合力
    /// </summary>
    private static Pool<CEPromote> _poolCEPromote;

    /// <summary>
    /// 属性改变提示
    /// </summary>
    private static _HintAttrChange _attrChange;

    /// <summary>
    /// 摧毁根节点
    /// </summary>
    public static void Destroy()
    {
        if (_root == null)
            return;

        int count = _root.childCount;

        for (var i = 0; i < count; i++)
        {
            Object.Destroy(_root.GetChild(0).gameObject);
        }

        // The lists are emptied because their entries belong to the root being destroyed; the
        // stacking and timing code would otherwise read dead views.
        _showingList.Clear();
        _showingRewards.Clear();

        if (_root != null)
        {
            Object.Destroy(_root.gameObject);
        }
        // Clearing _hasInited makes the next Show, ShowRewards or Show(change) run Init again, and
        // zeroing _nextTime lets the first hint after that appear without delay.
        _root = null;
        _hasInited = false;
        _nextTime = 0;

        if (_pool != null)
        {
            // The pools are dropped because their items were parented under the root being
            // destroyed; Init builds new ones.
            _pool.Clear();
            _pool = null;
        }

        if (_poolReward != null)
        {
            _poolReward.Clear();
            _poolReward = null;
        }

        if (_poolCEPromote != null)
        {
            _poolCEPromote.Clear();
            _poolCEPromote = null;
        }
        Object.Destroy(_effectRoot.gameObject);

        if (_attrChange != null)
        {
            Object.Destroy(_attrChange.gameObject);
            // Nulling lets the null check in Init create a fresh attribute-change panel.
            _attrChange = null;
        }
    }

    /// <summary>
    /// 显示一条消息框
    /// </summary>
    public static _Hint Show(string msg, params object[] format)
    {
        if (!_hasInited)
        {
            Init();
        }

        _Hint hint = _pool.Get();

        float leftTime;

        // string.Format runs only when arguments are passed, so a message containing braces but no
        // arguments is shown as written instead of being parsed as a format string.
        if (format.Length > 0)
        {
            hint.Text.text = string.Format(msg, format);
        }
        else
        {
            hint.Text.text = msg;
        }
        // Hints are spaced _deltaTime (0.5 s) apart: at Time.time 10 with _nextTime already
        // passed, the hint shows at once and _nextTime becomes 10.5.
        if (Time.time >= _nextTime)
        {
            leftTime = 0;
            hint.Show(leftTime);
            _showingList.Add(hint);

            _nextTime = Time.time + _deltaTime;
        }
        else
        {
            // Still inside the window: a hint at 10.1 waits 0.4 s and _nextTime moves to 11.0; one
            // at 10.2 then waits 0.8 s.
            leftTime = _nextTime - Time.time;
            hint.Show(leftTime);
            _showingList.Add(hint);

            // Advancing from the previous slot rather than from now keeps each queued hint 0.5 s
            // after the one before it.
            _nextTime = _nextTime + _deltaTime;
        }

        return hint;
    }

    /// <summary>
    /// 摧毁一个hint
    /// </summary>
    private static void DestroyMessage(_Hint hint)
    {
        // Wired as every hint's destroy callback in Init, so a finished hint leaves the showing
        // list before it returns to the pool.
        _showingList.Remove(hint);
        _pool.Put(hint);
    }


    /// <summary>
    /// 显示奖励
    /// </summary>
    public static void ShowRewards(string rewards)
    {
        P_Item[] items = GlobalUtils.ParseItem(rewards);

        ShowRewards(items);
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    public static void ShowRewards(P_Item[] items)
    {
        // The sound plays before initialisation and filtering, so it plays even for an empty array
        // or one whose items are all skipped.
        Game.Instance.AudioManager.PlaySound(AudioType.TYPE_SOUND, (int)AudioID.OTHER_BOX_OPEN);

        if (!_hasInited)
        {
            Init();
        }

        for (var i = 0; i < items.Length; i++)
        {
            P_Item item = items[i];

            if (GLobal.IsShip(item.id))
            {
                continue;
            }

            _HintReward hintReward = _poolReward.Get();

            int count = _showingRewards.Count;

            if (count > 0)
            {
                var showing = _showingRewards[count - 1];

                float preOffsetY = showing.Root.localPosition.y;

                // There is room when the last popup is more than Height past InitY; e.g. with
                // InitY 0 and Height 50, a last popup at y 60 lets the new one start at once.
                if (preOffsetY - _HintReward.InitY > _HintReward.Height)
                {

                    hintReward.Show(item, 0);
                }
                else
                {
                    for (var j = 0; j < _showingRewards.Count; j++)
                    {
                        // Otherwise each showing popup gets the same offset, Height - preOffsetY +
                        // InitY; with InitY 0, Height 50 and the last popup at y 20, that is 30.
                        _showingRewards[j].SetOffsetY(_HintReward.Height - preOffsetY + _HintReward.InitY);
                    }

                    // The new popup waits 0.2 s beyond the negated start time of the last one when
                    // GetStartTime is negative (-0.3 gives 0.5), and exactly 0.2 s otherwise.
                    hintReward.Show(item, Mathf.Max(-showing.GetStartTime(), 0) + 0.2f);
                }
            }
            else
            {
                hintReward.Show(item, 0);
            }

            // Added after placement so the next item in this loop is placed against this popup.
            _showingRewards.Add(hintReward);
        }
    }

    /// <summary>
    /// Copies itemid and count of each entry into a P_Item so the array overload does all the
    /// display work.
    /// </summary>
    public static void ShowRewards(List<P_Item3> items)
    {
        P_Item[] item2 = new P_Item[items.Count];
        for (int i = 0; i < items.Count; i++)
        {
            P_Item3 item3 = items[i];
            item2[i] = new P_Item { id = item3.itemid, count = item3.count };
        }
        ShowRewards(item2);
    }

    /// <summary>
    /// 摧毁奖励框
    /// </summary>
    private static void DestroyReward(_HintReward hintReward)
    {
        // Destroy callback for reward popups, set in Init; removing it keeps the stacking code
        // from measuring popups that are no longer shown.
        _showingRewards.Remove(hintReward);
        _poolReward.Put(hintReward);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public static void Init()
    {
        if (_hasInited)
            return;

        _root = new GameObject("MessageRoot").transform;
        Object.DontDestroyOnLoad(_root.gameObject);

        // 构建池
        System.Func<_Hint> createEle = () =>
        {
            // Each new hint is instantiated from the HintWithBg prefab, parented under the root
            // and given DestroyMessage as its callback.
            _Hint script = Object.Instantiate(AssetBundleLoader.Load<GameObject>("HintWithBg")).GetComponent<_Hint>();
            script.transform.SetParent(_root);
            script.SetDestroyCallback(DestroyMessage);

            return script;
        };

        System.Action<_Hint> takeOutFromPool = (hint) =>
        {
            hint.gameObject.SetActive(true);
            hint.Reset();
        };

        System.Action<_Hint> putIntoPool = (hint) =>
        {
            hint.gameObject.SetActive(false);
        };

        _pool = PoolFactory.Create<_Hint>(createEle, takeOutFromPool, putIntoPool, DefaultPoolSize);

        // 得到道具hint的池
        System.Func<_HintReward> createReward = () =>
        {
            _HintReward script = AssetBundleLoader.LoadInstance<GameObject>("HintReward").AddBehaviour<_HintReward>();
            script.transform.SetParent(_root);
            script.SetDestroyCallback(DestroyReward);

            return script;
        };

        System.Action<_HintReward> takeOutReward = (hint) =>
        {
            hint.gameObject.SetActive(true);
        };

        System.Action<_HintReward> putRewardBack = (hint) =>
        {
            hint.gameObject.SetActive(false);
        };

        _poolReward = PoolFactory.Create<_HintReward>(createReward, takeOutReward, putRewardBack, DefaultPoolSize);

        // The effect camera is built only when no top-level PowerEffectRoot object exists.
        if (GameObject.Find("/PowerEffectRoot") == null)
        {
            _effectRoot = new GameObject("PowerEffectRoot").transform;
            Object.DontDestroyOnLoad(_effectRoot.gameObject);

            // The camera draws at depth 40 after lower-depth cameras, clears only depth so their
            // images stay, renders only layer 14, and starts disabled.
            Camera camera = _effectRoot.gameObject.AddComponent<Camera>();
            _effectRoot.gameObject.AddComponent<CameraAdapt>();
            camera.depth = 40;
            camera.clearFlags = CameraClearFlags.Depth;
            camera.cullingMask = 1 << 14;
            camera.enabled = false;
        }

        //----新增的CE提升---
        System.Func<CEPromote> ps_create_func = () =>
        {
            GameObject res = Object.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_CEPromote"));
            res.transform.SetParent(_root);
            // The CEPromote canvas renders through the effect camera, and the object ends up
            // parented under _effectRoot.
            res.GetComponent<Canvas>().rootCanvas.worldCamera = _effectRoot.GetComponent<Camera>();
            res.transform.SetParent(_effectRoot);
            CEPromote ce = new CEPromote(res.transform);
            ce.SetDestroyCallback((cePromote) =>
            {
                _poolCEPromote.Put(cePromote);
                // After an effect goes back, the camera stays on only while the pool still reports
                // effects in use.
                _effectRoot.GetComponent<Camera>().enabled = _poolCEPromote.UsingCount > 0;
            });
            return ce;
        };
        System.Action<CEPromote> ps_take_out = (script) =>
        {
            script.transform.gameObject.SetActive(true);
        };
        System.Action<CEPromote> ps_put_back = (script) =>
        {
            script.transform.gameObject.SetActive(false);
        };
        _poolCEPromote = PoolFactory.Create<CEPromote>(ps_create_func, ps_take_out, ps_put_back, 2);

        // The attribute-change panel is a single instance, created hidden and reused by
        // Show(change).
        if (_attrChange == null)
        {
            _attrChange = Object.Instantiate(AssetBundleLoader.Load<GameObject>("HintAttrChange")).AddBehaviour<_HintAttrChange>();
            _attrChange.transform.SetParent(_root);
            _attrChange.gameObject.SetActive(false);
        }
        _hasInited = true;
    }

    public static void ShowPowerEffect(int powerUp)
    {
    }

    public static void Show(P_ShipAttrChange change)
    {
        if (!_hasInited)
        {
            Init();
        }

        _attrChange.Show(change);
    }
}
