/*
 * Pooled record of one attack: its fire descriptor, optional trigger info from passives, and
 * whether it hit. CreateAttackInfo reuses an instance from the shared static stack when one is
 * there, OnHit marks it, and PushAttackInfo clears it and puts it back for reuse.
 */
using System.Collections.Generic;

public class AttackInfo
{
    static private readonly Stack<AttackInfo> _atkInfosPool = new Stack<AttackInfo>();

    /// <summary>
    /// 技能(0,攻击号) or 普攻(1, 攻击号) or BUFF(2, BUFF编号)
    /// </summary>
    public int[] FireInfo
    {
        get;
        private set;
    }
    /// <summary>
    /// 由被动技等产生的触发信息
    /// </summary>
    public int[] RelateFireInfo
    {
        get;
        private set;
    }

    public bool IsHit
    {
        get;
        private set;
    }

    static public AttackInfo CreateAttackInfo(int[] fireInfo, int[] relateFireInfo = null)
    {
        if (_atkInfosPool.Count > 0)
        {
            AttackInfo info = _atkInfosPool.Pop();
            info.FireInfo = fireInfo;
            info.IsHit = false;
            info.RelateFireInfo = relateFireInfo;
            return info;
        }
        return new AttackInfo(fireInfo, relateFireInfo);
    }
    
    /// <summary>
    /// Stop using atkInfo after this call, since a later CreateAttackInfo may hand it out again
    /// with new data.
    /// </summary>
    public static void PushAttackInfo(AttackInfo atkInfo)
    {
        atkInfo.FireInfo = null;
        atkInfo.IsHit = false;
        atkInfo.RelateFireInfo = null;
        _atkInfosPool.Push(atkInfo);
    }

    private AttackInfo(int[] fireInfo, int[] relateInfo)
    {
        this.FireInfo = fireInfo;
        this.RelateFireInfo = relateInfo;
        this.IsHit = false;
    }

    public void OnHit()
    {
        IsHit = true;
    }
}
