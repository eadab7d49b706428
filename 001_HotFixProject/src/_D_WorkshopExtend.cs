/*
 * Shows a small popup offering one more production queue, with the current queue count, the count
 * after buying and the price, all read from the ProduceTeamInfo passed to OnShow. OnShow stores
 * that info and binds the add button again each time. Pressing the button opens a yes/no alert. On
 * yes the gold cost is checked and the team is bought. The purchase callback shows a tip and, if
 * the workshop dialog exists, refreshes it on its production tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_WorkShopExtend : Dialog
{
    [SerializeField] Text _curTeamCount;
    [SerializeField] Text _extendTeamCount;
    [SerializeField] Button _addTeamBtn;
    [SerializeField] Text _coinText;

    /// <summary>
    /// Set by OnShow and read by the button handler when it is clicked, so it reflects the most
    /// recent OnShow.
    /// </summary>
    ProduceTeamInfo _produce;

    protected override void InitRef()
    {
        // BtnClose and ScaleRoot are base-class fields that are also assigned here from fixed
        // hierarchy paths.
        _curTeamCount = transform.Find<Text>("Main/Main/Text_01/Text_01");
        _extendTeamCount = transform.Find<Text>("Main/Main/Text_02/Text_01");
        _addTeamBtn = transform.Find<Button>("Main/Btn_Add");
        _coinText = transform.Find<Text>("Main/Btn_Add/PriceText");

        BtnClose = transform.Find<Button>("Main/Button");
        ScaleRoot = transform.Find<Transform>("Main");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {

    }

    /// <summary>
    /// 扩容
    /// </summary>
    /// <param name="produce"></param>
    public void OnShow(ProduceTeamInfo produce, P_ProduceItem info)
    {
        _produce = produce;
        InitEvent();

        _curTeamCount.text = string.Format(Lang.Get("当前生产队列：{0}"), _produce.GetTotalTeamNum());
        _coinText.text = (_produce.GetWorkShopIncreaseTeamPrice()).ToString();
        // Both count lines show the same current total; this one only appends a green +1.
        _extendTeamCount.text = string.Format(Lang.Get("生产队列：{0}<Color=#00ff00ff>+1</Color>"), _produce.GetTotalTeamNum());
    }

    void InitEvent()
    {
        _addTeamBtn.onClick.SetListener(() =>
        {
            string content = string.Format(Lang.Get("是否花费{0}氪晶购买一个生产队列?"), _produce.GetWorkShopIncreaseTeamPrice());
            // The tip text is localised before the request so the callback only has to show it.
            string teamTipStr = Lang.Get("生产队列+1");
            var dialog = Alert.YesNo(content);
            dialog.SetYesCallback(() =>
            {

                // When the gold check returns false the alert is just closed and nothing is
                // bought.
                if (new ItemGold(_produce.GetWorkShopIncreaseTeamPrice()).CheckWithFalseHandle())
                {
                    dialog.Close();
                    // The alert closes before the request is sent; the workshop refresh happens
                    // later, inside the success callback.
                    _produce.IncreaseTeam(() =>
                    {
                        MessageManager.Show(teamTipStr);
                        _D_Workshop dialog2 = DialogManager.GetInstanceOfDialog<_D_Workshop>();
                        if (dialog2 != null)
                        {
                            dialog2.OnTeamIncreased();
                            // Index 1 is the production tab, where the new queue is listed.
                            dialog2.OnShow(1);
                        }
                    });
                    // 此弹出的dialog为1级，创建战争，装备创建，工坊创建，问题在于打开这个dialog不一定是在工坊，所以存在问题
                    if (DialogManager.IsDialogShown(typeof(_D_WorkShopExtend).Name))
                    {
                        DialogManager.CloseDialog<_D_WorkShopExtend>();
                    }
                }
                else
                {
                    dialog.Close();
                };
            });
        });
    }

}
