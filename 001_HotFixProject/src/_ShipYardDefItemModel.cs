/*
 * Places up to six defending ships into six fixed slots according to each ship's battle_weight
 * from the player ship config. Refresh first drops entries without a ship and groups the rest into
 * weights 1, 2 and 3. It fills a six-entry array with weight 1 from the front and weight 3 from
 * slot 3 onward, then puts weight 2 into the gaps. Finally it hands each slot to its
 * _FleetDefItem2 view, passing null for an empty slot.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
//新的放置战舰控制器,这种方式采用索引值进行放置，设置一个队列数
public class _ShipYardDefItemModel
{
    /// <summary>
    /// Slot views in placement order; index 0 is bound to _shipItem1 and index 1 to _shipItem0, and
    /// the rest match their index.
    /// </summary>
    _FleetDefItem2[] _fleets;
    List<P_ShipSdInfo> ShipInfo = new List<P_ShipSdInfo>();
    private GameObject effectRoot;
    private Transform transform;
    //初始化
    public _ShipYardDefItemModel(Transform trans)
    {
        transform = trans;
        _fleets = new _FleetDefItem2[6];
        _fleets[0] = new _FleetDefItem2(transform.Find("_shipItem1"));
        _fleets[1] = new _FleetDefItem2(transform.Find("_shipItem0"));
        _fleets[2] = new _FleetDefItem2(transform.Find("_shipItem2"));
        _fleets[3] = new _FleetDefItem2(transform.Find("_shipItem3"));
        _fleets[4] = new _FleetDefItem2(transform.Find("_shipItem4"));
        _fleets[5] = new _FleetDefItem2(transform.Find("_shipItem5"));
    }
    public void Refresh(List<P_ShipSdInfo> info, bool show = false)
    {
        // Keeps the caller's list itself, so the removals below also change that list.
        ShipInfo = info;
        //先删除战舰id小于等于0的战舰，然后再进行排序
        for (int i = ShipInfo.Count - 1; i >= 0; i--)
        {
            // Walking backwards keeps the remaining indices valid while removing; a ship_id of 0
            // or below marks an empty entry.
            if (ShipInfo[i].ship_id <= 0)
            {
                ShipInfo.Remove(ShipInfo[i]);
            }
        }
        int count1 = 0;
        int count2 = 0;
        P_ShipSdInfo[] newship = new P_ShipSdInfo[6];
        //首先是将6个位置设置为空的,之后根据判断条件来正确摆放六个船的位置
        for (int k = 0; k < newship.Length; k++)
        {
            newship[k] = null;
        }

        List<P_ShipSdInfo> list_1 = new List<P_ShipSdInfo>();   //存放1号战舰
        List<P_ShipSdInfo> list_2 = new List<P_ShipSdInfo>();   //2号战舰
        List<P_ShipSdInfo> list_3 = new List<P_ShipSdInfo>();   //3号战舰
        // A ship whose weight is not 1, 2 or 3 joins no group and is not placed.
        for (int i = 0; i < ShipInfo.Count; i++)
        {
            //按照战舰的权重分组
            var weight = GetShipWeight(ShipInfo[i].ship_id);
            if (weight == 1)
            {
                list_1.Add(ShipInfo[i]);
                count1++;
            }
            if (weight == 2)//2号战舰先放在一边，最后放到剩余的位置上面
            {
                list_2.Add(ShipInfo[i]);
            }
            if (weight == 3)
            {
                list_3.Add(ShipInfo[i]);
                count2++;
            }

        }
        // With more than three weight-1 ships, weight 1 starts at slot 0 and weight 3 follows
        // right after; with 4 weight-1, 1 weight-3 and 1 weight-2 ship they fill slots 0 to 3,
        // then 4, then 5.
        if (count1 > 3)
        {
            //1号战舰大于3个的时候，从前面依次放置
            int num = 0;
            for (int i = 0; i < list_1.Count; i++)
            {
                newship[i] = list_1[i];
                num++;
            }
            for (int i = 0; i < list_3.Count; i++)
            {
                //紧跟在1号战舰后面放置
                newship[num] = list_3[i];
                num++;
            }
            for (int j = 0; j < list_2.Count; j++)                   //2号战舰  之后根据这个前步放置情况，设置剩余的船的放置位置
            {
                // Each weight-2 ship takes the first empty slot; once no slot is empty, the rest
                // are not shown.
                for (int k = 0; k < newship.Length; k++)
                {
                    if (newship[k] == null)
                    {
                        newship[k] = list_2[j];
                        break;
                    }
                }
            }
        }
        else if (count2 > 3)
        {
            // With more than three weight-3 ships, weight 3 fills slots 3 to 5 first and then
            // continues after weight 1; one weight-1 and four weight-3 ships take slot 0, slots 3,
            // 4 and 5, then slot 1, which leaves slot 2 for weight 2.
            int num1 = 0;
            int num2 = 3;
            for (int i = 0; i < list_1.Count; i++)
            {
                newship[i] = list_1[i];
                num1++;
            }
            //一个变量进行的两个放置位置
            for (int i = 0; i < list_3.Count; i++)      //3号战舰
            {
                //后面3个位置放满之后，再接着1号战舰后面放置
                if (num2 < 6)
                {
                    newship[num2] = list_3[i];
                    num2++;
                }
                else
                {
                    newship[num1] = list_3[i];
                    num1++;
                }
            }
            for (int j = 0; j < list_2.Count; j++)                   //2号战舰  之后根据这个前步放置情况，设置剩余的船的放置位置
            {
                for (int k = 0; k < newship.Length; k++)
                {
                    if (newship[k] == null)
                    {
                        newship[k] = list_2[j];
                        break;
                    }
                }
            }
        }
        else if (count1 <= 3 && count2 <= 3)
        {
            //如果小于3的话就挨着补上
            for (int i = 0; i < list_1.Count; i++)
            {
                // This branch has at most three ships of each weight, so weight 1 fits in slots 0
                // to 2 and weight 3 in slots 3 to 5 without overlap.
                newship[i] = list_1[i];
            }
           
            int num3 = 3;//存放3号战舰
            for (int i = 0; i < list_3.Count; i++)
            {
                newship[num3] = list_3[i];
                num3++;
            }
            for (int j = 0; j < list_2.Count; j++)                   //2号战舰  之后根据这个前步放置情况，设置剩余的船的放置位置
            {
                for (int k = 0; k < newship.Length; k++)
                {
                    if (newship[k] == null)
                    {
                        newship[k] = list_2[j];
                        break;
                    }
                }
            }
        }


        for (var i = 0; i < _fleets.Length; i++)
        {

            // A null entry shows that slot as empty.
            _fleets[i].Refresh(newship[i]);
        }
    }
    //返回一个战舰的权重，权衡之后可以改变战舰的放置位置
    public int GetShipWeight(int shipid)
    {
        // Reads battle_weight from the player ship config for this ship id.
        int weight = Cfg.Ship.GetPlayerShipData(shipid).battle_weight;
        return weight;
    }
    static float _durTime = 0.6f;
}
