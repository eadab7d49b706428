/*
 * A material-production row built on ProduceListItem: after the base Refresh, it fills the icon,
 * quality frame, name and count for the slot. While busy, waiting, or finished with no rewards
 * string, these come from the planned pid and count. Once finished with rewards, they come from
 * the first entry of out_put_rewards. It then wires the produce button and exposes both buttons
 * through ExposedUI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

    public class _MatProduceItem : ProduceListItem
    {
        private Button _produceBtn;
        private Image _icon;
        private Image _iconQua;
        private Text _count;

        protected override string GetProductionName(P_ProduceItem info)
        {
            return Cfg.Item.GetItemName(info.pid);
        }
        
        public override void OnCreate()
        {
            base.OnCreate();

            _produceBtn = transform.Find<Button>("normal/Button");
            _icon = transform.Find<Image>("Busy/Icon/Icon");
            _iconQua = transform.Find<Image>("Busy/Icon/IconQua");
            _count = transform.Find<Text>("Busy/Icon/Text");
        }
        
        public override void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
        {
            base.Refresh(produceList, info);
            // A finished slot whose rewards string is empty still shows the planned item, so the
            // Split below runs only on a non-empty string.
            if(info.used == ProduceState.Busy||info.used == ProduceState.Wait || (info.used == ProduceState.Finish && string.IsNullOrEmpty(info.out_put_rewards)))
            {
                _icon.sprite = Cfg.Item.GetItemIcon(info.pid);
                var qua = Cfg.Item.GetItemQua(info.pid);
                _iconQua.sprite = SpriteConfig.GetQuaIcon(qua);
                _name.text = GetProductionName(_info);
                _name.color = _ColorConfig.GetQuaColor(qua);
                _count.text = "x" + info.count;
            }
            else if (info.used == ProduceState.Finish)
            {
                // Entries are comma-separated "itemId|count" pairs, and only the first is shown:
                // "7|5,9|1" gives item 7 with count 5; an entry with no '|' throws when index 1 is
                // read.
                var data = _info.out_put_rewards.Split(',')[0];
                var itemId = int.Parse(data.Split('|')[0]);

                var tmp = _info.out_put_rewards.Split(',')[0];
                var value = int.Parse(tmp.Split('|')[1]);
                
                _icon.sprite = Cfg.Item.GetItemIcon(itemId);
                var qua = Cfg.Item.GetItemQua(itemId);
                _iconQua.sprite = SpriteConfig.GetQuaIcon(qua);
                _name.text = Cfg.Item.GetItemName(itemId);
                _name.color = _ColorConfig.GetQuaColor(qua);
                _count.text = "x" + value;
            }

            InitUse();
            
            ExposedUI.Expose(new S_SolderEmployHarvestBtn(_btnHarvest));
            ExposedUI.Expose( new S_SolderEmployBtn(_produceBtn));
        }

        public void InitUse()
        {
            // Unlike the pre-produce row, this button opens the selection dialog with null instead
            // of the row's info.
            UguiExtension.SetListener(_produceBtn.onClick, () =>
            {
                DialogManager.Show<_D_WorkshopSelect>().OnShow(null);
            });
        }
    }
