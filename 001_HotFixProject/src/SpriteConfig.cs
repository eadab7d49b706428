/*
 * Serves quality frames, state icons, ship backgrounds, soldier, slider and small radar sprites
 * from arrays loaded through AssetBundleLoader the first time each is needed. Each private
 * property fills its backing field with ?? on first read and returns the cached array afterwards;
 * nothing here clears them. The public getters check the argument against a bound and throw
 * System.Exception when it falls outside, before touching any array. Most take a 1-based quality
 * and read index qua - 1, while GetStateIcon uses its 0-based state directly.
 */
using UnityEngine;

public static class SpriteConfig
{
    /// <summary>
    /// Bound for the four six-sprite frame arrays; raising it without adding sprites would let the
    /// range check pass and the array index throw.
    /// </summary>
    private const int MaxQua = 6;
    /// <summary>
    /// Matches the nine sprites of ShipDefQua.
    /// </summary>
    private const int MaxDefQua = 9;
    /// <summary>
    /// Shared bound for the three nine-sprite arrays read by GetShipBgByQua, GetSdsByQua and
    /// GetSlidsByQua.
    /// </summary>
    private const int shipMaxQua = 9;

    #region sprite缓存

    /// <summary>
    /// 道具品质框
    /// </summary>
    [Tooltip("道具品质框")]
    static Sprite[] _qua;

    /// <summary>
    /// 雷达属性品质框
    /// </summary>
    [Tooltip("雷达属性品质框")]
    static Sprite[] _attrQua;

    /// <summary>
    /// 装备品质框
    /// </summary>
    [Tooltip("装备品质框")]
    static Sprite[] _equipQua;

    /// <summary>
    /// 雷达品质框
    /// </summary>
    [Tooltip("雷达品质框")]
    static Sprite[] _radarQua;

    /// <summary>
    /// 军港守卫品质框
    /// </summary>
    [Tooltip("军港守卫品质框")]
    static Sprite[] _shipDefQua;

    /// <summary>
    /// 国家icon-大
    /// </summary>
    [Tooltip("国家icon-大")]
    static Sprite[] _state;

    /// <summary>
    /// 舰船背景图
    /// </summary>
    [Tooltip("舰船背景图")]
    static Sprite[] _shipBg;

    /// <summary>
    /// 士兵图
    /// </summary>
    [Tooltip("士兵图")]
    static Sprite[] _sdsImg;

    /// <summary>
    /// Slider图
    /// </summary>
    [Tooltip("Slider图")]
    static Sprite[] _slidsImg;

    /// <summary>
    /// 雷达小icon
    /// </summary>
    [Tooltip("雷达小icon")]
    static Sprite[] _radarImg;

    /// <summary>
    /// 道具品质框
    /// </summary>
    static Sprite[] SquareQua
    {
        get
        {
            // All six sprites load together while _qua is null; later reads return the cached
            // array. Path order is quality order, index 0 being quality 1.
            _qua = _qua ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/img_102"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_101"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_100"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_99"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_98"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_97"),
            };
            return _qua;
        }
    }

    /// <summary>
    /// Quality 1 to 6 maps to index 0 to 5, e.g. qua 3 returns SquareQua[2]; 0, 7 or a negative
    /// value throws before anything is loaded.
    /// </summary>
    public static Sprite GetQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            // The exception carries the rejected value; callers get no fallback sprite.
            throw new System.Exception("Undefined qua icon: qua = " + qua);
        }

        return SquareQua[qua - 1];
    }

    /// <summary>
    /// 雷达属性品质框
    /// </summary>
    static Sprite[] roundQua
    {
        get
        {
            // Same lazy pattern for the round frames: loaded once on first read, then cached.
            _attrQua = _attrQua ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/img_775"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_768"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_769"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_770"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_771"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_772"),
            };
            return _attrQua;
        }
    }

    /// <summary>
    /// Shares MaxQua with the square frames; qua 6 returns roundQua[5].
    /// </summary>
    public static Sprite GetRoundQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            throw new System.Exception("Undefined qua icon: qua = " + qua);
        }

        return roundQua[qua - 1];
    }

    /// <summary>
    /// 装备品质框
    /// </summary>
    static Sprite[] HexagonQua
    {
        get
        {
            // Hexagon frames, loaded together on first read and then cached.
            _equipQua = _equipQua ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/img_583"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_584"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_585"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_586"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_587"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_588"),
            };
            return _equipQua;
        }
    }

    /// <summary>
    /// qua 1 returns HexagonQua[0]; 7 throws.
    /// </summary>
    public static Sprite GetEquipQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            throw new System.Exception("Undefined qua icon: qua = " + qua);
        }

        return HexagonQua[qua - 1];
    }

    /// <summary>
    /// 雷达品质框
    /// </summary>
    static Sprite[] RadarQua
    {
        get
        {
            // Radar frames, six sprites cached after the first read.
            _radarQua = _radarQua ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/img_738"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_739"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_740"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_741"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_742"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_743"),
            };
            return _radarQua;
        }
    }

    /// <summary>
    /// Valid range 1 to 6, checked before the array is touched.
    /// </summary>
    public static Sprite GetRadarQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            throw new System.Exception("Undefined qua icon: qua=" + qua);
        }

        return RadarQua[qua - 1];
    }

    /// <summary>
    /// 军港守卫品质框
    /// </summary>
    static Sprite[] ShipDefQua
    {
        get
        {
            // Nine sprites, so this array has its own bound, MaxDefQua, instead of MaxQua.
            _shipDefQua = _shipDefQua ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/img_778"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_779"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_780"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_781"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_782"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_783"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_784"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_785"),
                AssetBundleLoader.Load<Sprite>("ItemQua/img_786"),
            };
            return _shipDefQua;
        }
    }

    /// <summary>
    /// qua 9 returns ShipDefQua[8]; 10 throws.
    /// </summary>
    public static Sprite GetShipDefQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxDefQua)
        {
            throw new System.Exception("Undefined qua icon: qua=" + qua);
        }

        return ShipDefQua[qua - 1];
    }

    /// <summary>
    /// 国家由0开始,对应的国家icon-大
    /// </summary>
    static Sprite[] StateIcon
    {
        get
        {
            // Four icons indexed directly by state, not by state - 1.
            _state = _state ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("State/icon_89"),
                AssetBundleLoader.Load<Sprite>("State/icon_86"),
                AssetBundleLoader.Load<Sprite>("State/icon_87"),
                AssetBundleLoader.Load<Sprite>("State/icon_88")
            };
            return _state;
        }
    }

    public static Sprite GetStateIcon(int state)
    {
        // -1 is remapped to 0 before the range check, so it shows the first icon instead of
        // throwing.
        if (state == -1)
        {
            state = 0;
        }
        // Valid states are 0 to 3, matching the four icons; -2 or 4 throws.
        if (state < 0 || state > 3)
        {
            throw new System.Exception("Undefined state icon: state = " + state);
        }

        return StateIcon[state];
    }

    /// <summary>
    /// 舰船,士兵，slider根据品质的图片
    /// </summary>
    static Sprite[] _shipBgQua
    {
        get
        {
            // Nine ship backgrounds; in this array and the soldier and slider arrays, index i
            // belongs to quality i + 1.
            _shipBg = _shipBg ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("Image/img_607"),
                AssetBundleLoader.Load<Sprite>("Image/img_608"),
                AssetBundleLoader.Load<Sprite>("Image/img_609"),
                AssetBundleLoader.Load<Sprite>("Image/img_610"),
                AssetBundleLoader.Load<Sprite>("Image/img_611"),
                AssetBundleLoader.Load<Sprite>("Image/img_612"),
                AssetBundleLoader.Load<Sprite>("Image/img_663"),
                AssetBundleLoader.Load<Sprite>("Image/img_664"),
                AssetBundleLoader.Load<Sprite>("Image/img_665")
            };
            return _shipBg;
        }
    }
    /// <summary>
    /// A property despite the leading underscore; its backing field is _sdsImg, filled as one block
    /// on first read.
    /// </summary>
    static Sprite[] _sdsImgQua
    {
        get
        {
            _sdsImg = _sdsImg ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("Image/img_619"),
                AssetBundleLoader.Load<Sprite>("Image/img_620"),
                AssetBundleLoader.Load<Sprite>("Image/img_621"),
                AssetBundleLoader.Load<Sprite>("Image/img_622"),
                AssetBundleLoader.Load<Sprite>("Image/img_623"),
                AssetBundleLoader.Load<Sprite>("Image/img_624"),
                AssetBundleLoader.Load<Sprite>("Image/img_669"),
                AssetBundleLoader.Load<Sprite>("Image/img_670"),
                AssetBundleLoader.Load<Sprite>("Image/img_671")
            };
            return _sdsImg;
        }

    }
    /// <summary>
    /// Property backed by _slidsImg, loaded as one block on first read.
    /// </summary>
    static Sprite[] _slidsImgQua
    {
        get
        {
            _slidsImg = _slidsImg ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("Image/img_613"),
                AssetBundleLoader.Load<Sprite>("Image/img_614"),
                AssetBundleLoader.Load<Sprite>("Image/img_615"),
                AssetBundleLoader.Load<Sprite>("Image/img_616"),
                AssetBundleLoader.Load<Sprite>("Image/img_617"),
                AssetBundleLoader.Load<Sprite>("Image/img_618"),
                AssetBundleLoader.Load<Sprite>("Image/img_666"),
                AssetBundleLoader.Load<Sprite>("Image/img_667"),
                AssetBundleLoader.Load<Sprite>("Image/img_668")
            };
            return _slidsImg;
        }
    }
    /// <summary>
    /// qua 7 returns _shipBgQua[6]; 0 or 10 throws.
    /// </summary>
    public static Sprite GetShipBgByQua(int qua)
    {
        if (qua < 1 || qua > shipMaxQua)
        {
            throw new System.Exception("Undefined ShipBgqua icon: qua = " + qua);
        }
        return _shipBgQua[qua - 1];
    }
    /// <summary>
    /// Same range as GetShipBgByQua; qua 1 returns _sdsImgQua[0].
    /// </summary>
    public static Sprite GetSdsByQua(int qua)
    {
        if (qua < 1 || qua > shipMaxQua)
        {
            throw new System.Exception("Undefined _sdsImgQua icon: qua = " + qua);
        }
        return _sdsImgQua[qua - 1];
    }
    /// <summary>
    /// Same range; qua 9 returns _slidsImgQua[8].
    /// </summary>
    public static Sprite GetSlidsByQua(int qua)
    {
        if (qua < 1 || qua > shipMaxQua)
        {
            throw new System.Exception("Undefined _sldsImgQua icon: qua = " + qua);
        }
        return _slidsImgQua[qua - 1];
    }

    /// <summary>
    /// 雷达小icon
    /// </summary>
    static Sprite[] RadarImg
    {
        get
        {
            // Five small radar icons, cached after the first read.
            _radarImg = _radarImg ?? new Sprite[]
            {
                AssetBundleLoader.Load<Sprite>("ItemQua/icon_216"),
                AssetBundleLoader.Load<Sprite>("ItemQua/icon_217"),
                AssetBundleLoader.Load<Sprite>("ItemQua/icon_218"),
                AssetBundleLoader.Load<Sprite>("ItemQua/icon_219"),
                AssetBundleLoader.Load<Sprite>("ItemQua/icon_220")
            };
            return _radarImg;
        }
    }

    public static Sprite GetRadarIcon(int qua)
    {
        // Reading RadarImg.Length both sets the upper bound, 5, and loads the cache, so the
        // _radarImg field read directly below is already filled.
        if (qua < 1 || qua > RadarImg.Length)
        {
            throw new System.Exception("Undefined _radarImg icon: qua = " + qua);
        }

        return _radarImg[qua - 2];
    }
    #endregion
}
