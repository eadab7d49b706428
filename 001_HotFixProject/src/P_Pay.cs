/*
 * Holds the display data for one payable offer. GetIcon looks up the offer id in a fixed table to
 * choose the item sprite, and GetPriceString puts the currency symbol in front of the price.
 */
using System.Collections.Generic;
using UnityEngine;

public class P_Pay
{
    /// <summary>
    /// Maps an offer id to the icon id used in the "Item/" asset path. Several ids share one icon;
    /// for example, 20092 and 20077 both load Item/20077. An id that is not in the table makes
    /// GetIcon throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<int, int> Id2IconDic = new Dictionary<int, int> { 
        { 20071, 20071 }, {20077,20077 }, { 20078, 20078 }, { 20079, 20079 }, { 20080, 20080 }, { 20081, 20081}, // 6
        {20091,20076},{20092,20077 }, { 20093, 20078 }, { 20094, 20079 }, { 20095, 20080 }, { 20096, 20081 }, // 12


    }; 

    public string _name;
    //实际支付价格
    public float _price;
    public string _desc;
    public int _id;
    public int _qua;
    public string _symbol;

    public int _intimacy;


    public string GetName()
    {
        return this._name;
    }

    public Sprite GetIcon()
    {
        return AssetBundleLoader.Load<Sprite>("Item/" + Id2IconDic[_id]);
    }

    public float GetPrice()
    {
        return this._price;
    }

    public string GetPriceString()
    {
        return _symbol + " " + GetPrice();
    }

    public string GetDesc()
    {
        return this._desc;
    }

    public int GetQua()
    {
        return this._qua;

    }

    
}
