/*
 * Mirrors the player's resources, total soldiers and name into the top bar. Awake finds the texts
 * and wires the head and resource buttons. Start binds the canvas camera, draws the current values
 * once, then subscribes the same three Refresh methods to the name, resource and soldier events.
 * Each Refresh checks gameObject, so a listener that fires after the object is destroyed does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The city's own menu (top bar): metal, crystal and energy amounts and the soldier count, kept up
/// to date from the resource and soldier events. Clicking a resource opens the resource jump; the
/// commander's head (with the name) opens the commander info.
/// </summary>
public class _CityMenu : JDBehaviour
{
    private Text _textMetal;
    private Text _textCrystal;
    private Text _textEnergy;
    private Text _textSoldier;
    private Text _textName;

    public override void Awake()
    {
        _textMetal = transform.FindText("Res/Metal/Text", true);
        _textCrystal = transform.FindText("Res/Crystal/Text", true);
        _textEnergy = transform.FindText("Res/Energy/Text", true);
        _textSoldier = transform.FindText("Res/Soldier/Text", true);
        _textName = transform.FindText("Head/TextName", true);
        transform.FindButton("Head", true).onClick.SetListener(() => DialogManager.Show<_D_PlayerInfo>().OnShow());

        transform.FindButton("Res/Metal", true).onClick.SetListener(() => DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal));
        transform.FindButton("Res/Crystal", true).onClick.SetListener(() => DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal));
        transform.FindButton("Res/Energy", true).onClick.SetListener(() => DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy));
    }

    public void Start()
    {
        // Only set when this object has a Canvas; otherwise the camera is left alone.
        var canvas = gameObject.GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.worldCamera = GameSceneLoading.Instance._menuCamera;
        }

        // The events only report later changes, so the current values are drawn here first.
        RefreshRes(Uinfo.Instance.Res.Info);
        RefreshSoldier();
        RefreshName();
        EventCenter.Instance.UpdatePlayerName.AddListener(RefreshName);
        EventCenter.Instance.UpdateResInfo.AddListener(RefreshRes);
        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldier);
    }

    private void RefreshRes(P_ResInfo info)
    {
        // A null resource info keeps the numbers already on screen.
        if (info == null || !gameObject)
        {
            return;
        }
        _textMetal.text = GLobal.NumFormat(info.num_metal);
        _textCrystal.text = GLobal.NumFormat(info.num_crystal);
        _textEnergy.text = GLobal.NumFormat(info.num_energy);
    }

    private void RefreshName()
    {
        if (gameObject)
        {
            _textName.text = Uinfo.Instance.Player.Info.uname;
        }
    }

    private void RefreshSoldier()
    {
        if (!gameObject)
        {
            return;
        }
        // Shows the sum over all soldier kinds, formatted like the resources.
        _textSoldier.text = GLobal.NumFormat(Uinfo.Instance.Soldier.GetAllSoldierNum());
    }
}
