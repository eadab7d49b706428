/*
 * Shows two ship-purchase offers and an unlock-progress panel, drawn from the shared
 * Uinfo.Instance.ShipShop data. OnCreate caches the child widgets and wires every listener once.
 * OnShow requests a ShipShop refresh and redraws only in its callback. UpdateUI runs InitData
 * first, so that _data, _id1 and _id2 are current before the three group updates read DataDict.
 * Per-second ticks and ShipShopUpdate events redraw only while the "_D_Mall" dialog is shown, and
 * a player level-up only requests a refresh with no callback of its own.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
    
    public class _MallShipTab : TabViewBase
    {
        /// <summary>
        /// Item id whose icon is shown when the senior offer is paid by price instead of by an
        /// owned item.
        /// </summary>
        private const int Kr = 10;
        /// <summary>
        /// Cap on free draws for the lower offer; the label shows MaxFreeCount - drawFreeCount, so
        /// a drawFreeCount of 2 reads "3/5".
        /// </summary>
        private const int MaxFreeCount = 5;
        private ObjectGroup _group1;
        private ObjectGroup _group2;
        private ObjectGroup _group3;
        private Text _proText;
        private Slider _slider;
        private Text _shipText;
        private Text _tipText;
        /// <summary>
        /// Placeholder ids, overwritten by InitData from lowerId and seniorId on each UpdateUI.
        /// </summary>
        private int _id1 = 1;
        private int _id2 = 2;
        private ShipShopInfo _data;

        public override void OnCreate()
        {
            InitRef();
            InitListener();
        }
        
        private void InitRef()
        {
            _group1 = transform.Find<ObjectGroup>("Main_01");
            _group2 = transform.Find<ObjectGroup>("Main_02");
            _group3 = transform.Find<ObjectGroup>("Main_03");
            _proText = transform.Find<Text>("Main_03/Slider/TextPro");
            _slider = transform.Find<Slider>("Main_03/Slider");
            _shipText = transform.Find<Text>("Main_03/text_ship");
            _tipText = transform.Find<Text>("Main_03/test_title_desc");
        }

        private void InitListener()
        {
            // In each group the free and the cost button open the same dialog with that group's
            // tier, so which button is visible only changes the look, not the action.
            _group1.Get<Button>("btn_cost").onClick.AddListener(() =>
            {
                DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Lower);
            });
            _group1.Get<Button>("btn_free").onClick.AddListener(() =>
            {
                DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Lower);
            });
            
            _group2.Get<Button>("btn_cost").onClick.AddListener(() =>
            {
                DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Senior);
            });
            _group2.Get<Button>("btn_free").onClick.AddListener(() =>
            {
                DialogManager.Show<_D_SpaceSales>().OnShow(MallShipType.Senior);
            });
            
            // The tick handler is added once and never removed; the dialog check keeps it from
            // touching the UI while the mall is closed.
            TimeManager.Instance.TimePassSecond += ts =>
            {
                if (DialogManager.IsDialogShown("_D_Mall"))
                {
                    UpdateTime();
                }
            };
            
            EventCenter.Instance.ShipShopUpdate.AddListener(() =>
            {
                if (DialogManager.IsDialogShown("_D_Mall"))
                {
                    UpdateUI();
                    UpdateTime();
                }
            });
            
            EventCenter.Instance.PlayerLvUp.AddListener(() =>
            {
                // The refresh passes a null callback, so nothing here redraws; a redraw relies on
                // the ShipShopUpdate listener above.
                Uinfo.Instance.ShipShop.Refresh(null);
            });
        }

        public override void OnShow()
        {
            Uinfo.Instance.ShipShop.Refresh(() =>
            {
                UpdateUI();
                UpdateTime();
            });
        }
        
        private void InitData()
        {
            _data = Uinfo.Instance.ShipShop;
            _id1 = _data.lowerId;
            _id2 = _data.seniorId;
        }

        private void UpdateUI()
        {
            // Must run before the group updates, because they index DataDict with _id1 and _id2.
            InitData();
            UpdateMain1();
            UpdateMain2();
            UpdateMain3();
        }

        private void UpdateMain1()
        {
            // The indexer throws KeyNotFoundException if _id1 is not in DataDict; only UpdateTime
            // checks ContainsKey first.
            ShipShopData data = _data.DataDict[_id1];
            
            _group1.Get<Text>("text_reward").text = Cfg.ShipShop.GetDesc2(_id1);
            _group1.Get<Text>("text_reward").color = Cfg.ShipShop.GetDesc2Color(_id1);

            // When free, the free button and the remaining-draw count are shown; otherwise the
            // cost button is shown with a fixed "x1".
            if (data.free)
            {
                _group1.Get<GameObject>("btn_free").SetActive(true);
                _group1.Get<GameObject>("btn_cost").SetActive(false);
                
                _group1.Get<Text>("text_free_count").text = string.Format(Lang.Get("免费次数 {0}/{1}"),
                    MaxFreeCount - data.drawFreeCount, MaxFreeCount);
            }
            else
            {
                _group1.Get<GameObject>("btn_free").SetActive(false);
                _group1.Get<GameObject>("btn_cost").SetActive(true);

                _group1.Get<Text>("text_cost_count").text = "x1";
                _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Uinfo.Instance.ShipShop.DataDict[_id1].itemId);
            }
        }
        
        private void UpdateMain2()
        {
            ShipShopData data = _data.DataDict[_id2];
            
            _group2.Get<Text>("text_reward").text = Cfg.ShipShop.GetDesc2(_id2);
            _group2.Get<Text>("text_reward").color = Cfg.ShipShop.GetDesc2Color(_id2);

            if (data.free)
            {
                _group2.Get<GameObject>("btn_free").SetActive(true);
                _group2.Get<GameObject>("btn_cost").SetActive(false);

                // The senior offer has no draw limit, so its free-count label is blanked.
                _group2.Get<Text>("text_free_count").text = "";
            }
            else
            {
                _group2.Get<GameObject>("btn_free").SetActive(false);
                _group2.Get<GameObject>("btn_cost").SetActive(true);

                // Owning at least one of the offer's item makes the cost "x1" of that item; with
                // none, the label shows GetPrice1 next to the Kr icon.
                if (Uinfo.Instance.Bag.GetItemCount(Uinfo.Instance.ShipShop.DataDict[_id2].itemId) > 0)
                {
                    _group2.Get<Text>("text_cost_count").text = "x1";
                    _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Uinfo.Instance.ShipShop.DataDict[_id2].itemId);
                }
                else
                {
                    _group2.Get<Text>("text_cost_count").text = "" + Uinfo.Instance.ShipShop.GetPrice1(_id2);
                    _group2.Get<Image>("img_icon").sprite = Cfg.Item.GetItemIcon2(Kr);
                }
            }
        }
        
        private void UpdateMain3()
        {
            // The third panel is visible only when a lock is active and GetNextId returns
            // something other than -1.
            if (_data.IsLockActive())
            {
                int newId = _data.GetNextId();
                if (newId != -1)
                {
                    _shipText.text = Cfg.ShipShop.GetDesc2(newId);
                    _tipText.text = Cfg.ShipShop.GetDesc1(newId);
                    _shipText.color = Cfg.ShipShop.GetDesc2Color(newId);

                    UpdateProgress();
                    _group3.gameObject.SetActive(true);
                }
                else
                {
                    _group3.gameObject.SetActive(false);
                }
            }
            else
            {
                _group3.gameObject.SetActive(false);
            }
        }

        private void UpdateTime()
        {
            // The per-second tick can fire before data has loaded; until both ids are present,
            // this returns without touching the labels.
            if (!Uinfo.Instance.ShipShop.DataDict.ContainsKey(_id1) || !Uinfo.Instance.ShipShop.DataDict.ContainsKey(_id2))
            {
                return;
            }
            
            ShipShopData data1 = Uinfo.Instance.ShipShop.DataDict[_id1];

            // The lower countdown is hidden while free or once 5 free draws are used up, because
            // no further free draw is coming.
            if (data1.free || data1.drawFreeCount >= 5)
            {
                _group1.Get<GameObject>("text_time").SetActive(false);
            }
            else
            {
                _group1.Get<GameObject>("text_time").SetActive(true);
                // Math.Max clamps a negative LeftTime to 0, so an overdue timer shows zero instead
                // of a negative time.
                _group1.Get<Text>("text_time").text = string.Format(Lang.Get("{0} 后免费"), GLobal.TimeFormat((float) Math.Max(0, data1.LeftTime), false, true));
            }

            ShipShopData data2 = Uinfo.Instance.ShipShop.DataDict[_id2];

            if (data2.free)
            {
                _group2.Get<GameObject>("text_time").SetActive(false);
            }
            else
            {
                _group2.Get<GameObject>("text_time").SetActive(true);
                _group2.Get<Text>("text_time").text = string.Format(Lang.Get("{0} 后免费"), GLobal.TimeFormat((float) Math.Max(0, data2.LeftTime), false, true));
            }
        }
        
        private void UpdateProgress()
        {
            if (_data.IsLockActive())
            {
                // GetLockPro is scaled by 100000, so a value of 50000 gives a slider value of 0.5.
                float value = _data.GetLockPro() / 100000f;
                _slider.value = value;

                // Truncating to hundredths of a percent: a value of 0.123456 gives pro 1234, shown
                // as "12.34%".
                int pro = (int) (value * 10000);
                _proText.text = $"{pro / 100d:F2}%";
            }
        }
        
        public override void OnClose()
        {
        }
    }
