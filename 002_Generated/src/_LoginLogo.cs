using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the login logo. Awake shows or hides a static background based on the SDK's logo type. One
/// frame later it loads a logo prefab from asset bundles, parents it here, and makes its Canvas
/// render through the assigned camera. The prefab name is chosen from the current language and the
/// logo type.
/// </summary>
public class _LoginLogo : MonoBehaviour
{
    [SerializeField]
    private Camera _camera;
    [SerializeField]
    private GameObject _staticBG;

    void Awake()
    {
        _staticBG.gameObject.SetActive(ShowStaticBG());
        StartCoroutine(DelayInit());
    }

    IEnumerator DelayInit()
    {
        yield return null;
        var logo = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(GetLogoPath()), transform);
        var canvas = logo.GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = _camera;
        logo.SetActive(true);
    }

    private bool ShowStaticBG()
    {
        var logoType = PlatformSdk.GetInstance().GetLogoType();
        int logoTypeInt;
        // A logo type that fails to parse leaves 0, so the static background stays hidden.
        int.TryParse(logoType, out logoTypeInt);
        return logoTypeInt > 2;
    }

    private string GetLogoPath()
    {
        var lang = LangManager.GetCurrentLangCode();
        var logoType = PlatformSdk.GetInstance().GetLogoType();
        int logoTypeInt;
        int.TryParse(logoType, out logoTypeInt);
        // Types up to 2, including unparsable ones, pick the logo by language. Anything above 2
        // uses Logo_majia.
        if (logoTypeInt <= 2)
        {
            switch (lang)
            {
                case "en":
                    return "Logo_en";
                case "zh":
                    // Chinese switches on the raw string, so "2" gets logo_cn and every other
                    // value gets Logo_yinhexingzhan.
                    switch (logoType)
                    {
                        case "1":
                            return "Logo_yinhexingzhan";
                        case "2":
                            return "logo_cn";
                        default:
                            return "Logo_yinhexingzhan";
                    }
                case "zh-TW":
                    return "Logo_tw";
                case "th":
                    return "Logo_th";
                case "vi":
                    return "Logo_vn";
                case "ja":
                    return "Logo_jp";
                // Languages with no case fall back to the English logo.
                default:
                    return "Logo_en";
            }
        }
        return "Logo_majia";
    }
}
