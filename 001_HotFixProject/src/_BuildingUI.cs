using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI over one city building: level text on its background, the construction / production
/// progress bar and (for resource fields) the resource tip.
/// </summary>
public class _BuildingUI : JDBehaviour
{
    public Text TextLv { get; private set; }
    public Image Bg { get; private set; }
    public BuildingProgressBar progressBar { get; private set; }
    public _resTipIcon resTip { get; set; }

    public override void Awake()
    {
        Bg = transform.Find<Image>("Bg", true);
        TextLv = transform.FindText("Bg/TextLv", true);
    }

    public void Init(int buildingPos)
    {
        var bar = transform.Find("ProgressBar");
        progressBar = new BuildingProgressBar(bar, buildingPos, this);
        bar.gameObject.SetActive(false);
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
}
