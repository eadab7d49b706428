/*
 * Swaps the shipyard mesh between lit and dark material sets depending on whether building
 * position 7 is active. When loading finishes, it picks lit or dark from Uinfo, and an activation
 * event for position 7 switches it to lit. Only the loading-finish handler can switch it to dark.
 */
using DG.Tweening;
using UnityEngine;

public class ShipFactoryChangeMaterial :JDBehaviour
{
    Material _mat1;
    Material _mat2;
    
    Material _mat1_dark;
    Material _mat2_dark;

    MeshRenderer _shipFactory;


    public override void Awake()
    {
        _mat1 = AssetBundleLoader.Load<Material>("mat_city_zhanjiangongchang1");
        _mat2 = AssetBundleLoader.Load<Material>("mat_city_zhanjiangongchang2");
        
        _mat1_dark = AssetBundleLoader.Load<Material>("mat_city_zhanjiangongchang1_dark");
        _mat2_dark = AssetBundleLoader.Load<Material>("mat_city_zhanjiangongchang2_dark");
        _shipFactory = transform.Find<MeshRenderer>("PFB_CITY_zhanjiangongchang/mesh_city_zhanjiangongchang");
        EventCenter.Instance.LoadingFinish.AddListener(() =>
        {
            if (Uinfo.Instance.Building.IsBuildingActive(7))
            {
                SetLight();
            }
            else
            {
                SetDark();
            }
            
        });
        
        EventCenter.Instance.OnBuildingActive.AddListener(buildingPos =>
        {
            if (buildingPos == 7)
            {
                SetLight();
            }
        });
    }

    void SetLight()
    {
        if (_shipFactory == null || _mat1 == null || _mat2 == null)
        {
            return;
        }
        // Slot order is fixed: the second material goes in slot 0 and the first in slot 1, and
        // SetDark uses the same order. The null check skips the swap if the mesh or a material
        // failed to load.
        _shipFactory.materials = new []{_mat2, _mat1};
    }

    void SetDark()
    {
        if (_shipFactory == null || _mat1_dark == null || _mat2_dark == null)
        {
            return;
        }
        _shipFactory.materials = new []{_mat2_dark, _mat1_dark};
    }
}
