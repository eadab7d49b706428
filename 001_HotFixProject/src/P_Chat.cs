using System;

/// <summary>
/// One chat message (pushed with opcode 1021 and in chat lists).
/// </summary>
[Serializable]
public class P_Chat
{
    /// <summary>
    /// Link data of share/report messages; type 0 means a plain message.
    /// </summary>
    [Serializable]
    public class ChatData
    {
        public int type;        // 消息种类(同 mtype), 0 = 普通
        public int planet_id;   // 坐标链接, >0 时可跳转
        public int mid;         // 战报邮件id
        public string data;     // 分享内容(JSON: P_ShipInfo / P_SpyMail)
    }

    static readonly ChatData _empty = new ChatData();

    public int msgid;
    public int uid;                 // 0 = 系统
    public string uname;
    public int ustate;
    public int ulevel;
    public int uphoto;
    public int head_frame;
    public int uoffice_lv;
    public int vip;
    public int world_pos;
    public int channel;
    public uint mtype;
    public string msg;
    public long ts;
    public string lang;
    public ChatData data;

    // 翻译状态(客户端)
    public string trans_msg;
    public bool translated;
    public bool translating;
    public bool translate_fail;

    /// <summary>
    /// The link data, or an empty one (type 0, no planet) when the message has none.
    /// </summary>
    public ChatData dataObj()
    {
        return data ?? _empty;
    }
}
