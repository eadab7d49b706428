/*
 * A list row for a production slot queued to start later, shown in one of three states. Refresh
 * picks the state: free when info is null, busy when pre_json_data is present, and normal
 * otherwise. In the busy state it parses pre_json_data with LitJson to show the output item and
 * count, and starts a local countdown from left_time that the per-second handler redraws and
 * decrements. The button opens workshop selection with whatever _info holds at click time.
 */
using DG.Tweening;
using UnityEngine;
using LitJson;
using UnityEngine.EventSystems;
using UnityEngine.UI;

    public class _MatPreProduceItem : ListItem
    {
        [Tooltip("生产状态的列表项")]
        private GameObject _busy;
        [Tooltip("空闲状态的列表项")]
        private GameObject _free;
        [Tooltip("操作项")]
        private GameObject _normal;

        //生产物品
        private Image _icon;
        private Image _iconQua;
        private Text _count;
        private Text _leftTime;
        private Button _produceBtn;

        private MatProduceInfo _matProduce;
        private P_ItemInBag _graph;
        private int _qua;
        private int _teamType;

        /// <summary>
        /// Seconds left before production starts; counted down locally each tick and only reset by
        /// the next Refresh.
        /// </summary>
        private int _preLeftTime;

        [HideInInspector]
        public P_ProduceItem _info;
        private ProduceTeamInfo _produce;

        public override void OnCreate()
        {
            _busy = transform.Find("Busy").gameObject;
            _free = transform.Find("Free").gameObject;
            _normal = transform.Find("normal").gameObject;

            _icon = transform.Find<Image>("Busy/Icon/Icon");
            _iconQua = transform.Find<Image>("Busy/Icon/IconQua");
            _count = transform.Find<Text>("Busy/Icon/Text");
            _leftTime = transform.Find<Text>("Busy/TextName");
            _produceBtn = transform.Find<Button>("normal/Button");

            InitEvent();
        }

        private void InitEvent()
        {
            // Subscribes once at creation; the handler unsubscribes itself after the row's
            // GameObject is gone.
            TimeManager.Instance.TimePassSecond += OnTimePassSecond;
        }

        private void OnTimePassSecond(long ts)
        {
            // ListView destroys rows without telling them, so a destroyed row stops ticking here.
            if (gameObject == null)
            {
                TimeManager.Instance.TimePassSecond -= OnTimePassSecond;
                return;
            }
            // The label is drawn before the decrement, so a left_time of 3 shows 3, 2 and 1 on
            // successive ticks and then stays at 1 once the value reaches 0.
            if (_preLeftTime > 0)
            {
                _leftTime.text = Lang.Get("开始生产倒计时") + "  " +
                                 GLobal.TimeFormat(_preLeftTime, false, true);
                _preLeftTime--;
            }
        }

        public void Refresh(P_ProduceItem info)
        {
            _info = info;

            if (_info == null)
            {
                _normal.SetActive(false);
                _busy.SetActive(false);
                _free.SetActive(true);
            }
            else if (!string.IsNullOrEmpty(_info.pre_json_data))
            {
                _normal.SetActive(false);
                _busy.SetActive(true);
                _free.SetActive(false);
                
                // JsonMapper throws on malformed JSON, so a bad pre_json_data stops the refresh at
                // this point.
                var json = JsonMapper.ToObject<P_PreProduceItem>(_info.pre_json_data);
                _icon.sprite = Cfg.Item.GetItemIcon(json.out_put_type);
                _iconQua.sprite = SpriteConfig.GetQuaIcon(Cfg.Item.GetItemQua(json.out_put_type));
                _count.text = Cfg.Item.GetItemName(json.out_put_type) + "x" + json.out_put_count;

                _preLeftTime = info.left_time;
                _leftTime.text = Lang.Get("开始生产倒计时") + "  " + GLobal.TimeFormat(_preLeftTime, false, true);
            }
            else
            {
                _normal.SetActive(true);
                _busy.SetActive(false);
                _free.SetActive(false);

                var buildingLevel = Uinfo.Instance.Building.GetBuildingLv(28);
                // The saved level reads 0 when the key is missing; any value below 3 is replaced
                // by the team type for the building's current level.
                _teamType = PlayerPrefs.GetInt(User.Uid + "produceMatLevel");

                if (_teamType < 3)
                {
                    _teamType = Cfg.Mat.GetTeamTypeByNeedLv(buildingLevel);
                }
            }

            // Registered on every Refresh, in all three states; the lambda reads the _info field
            // when clicked, so it passes the latest info, including null for a free slot.
            UguiExtension.SetListener(_produceBtn.onClick, () =>
            {
                DialogManager.Show<_D_WorkshopSelect>().OnShow(_info);
            });
        }
    }
