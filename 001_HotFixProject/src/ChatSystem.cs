using System;
using LitJson;

/// <summary>
/// Chat over the game socket: SendChat sends opcode 21 {"msg","channel","ustate"}; the server's
/// chat broadcasts (opcode 1021, a P_Chat object) come through MessageHandler.OnChat and are passed
/// on as EventCenter.Chat.
/// </summary>
public class ChatSystem : UniqueModule
{
    public const int OPCODE_CHAT = 21;

    /// <summary>
    /// channel: 1 = local (own state), another value = the wider broadcast, which spends item 14001.
    /// </summary>
    public void SendChat(string msg, int channel, int ustate)
    {
        var data = new JsonData();
        data["msg"] = msg;
        data["channel"] = channel;
        data["ustate"] = ustate;
        JDSocket socket = _JDSocketManager.Instance.DefaultSocket;
        if (socket == null || !socket.IsConnected())
        {
            return;
        }
        socket.SendFrame(0, OPCODE_CHAT, data.ToJson());
        // a broadcast spends one broadcast item (the server takes the same one)
        if (channel != 1 && Uinfo.Instance != null && Uinfo.Instance.Bag.GetItemCount(ItemId.BroadCast) > 0)
        {
            Uinfo.Instance.Bag.AddItem(ItemId.BroadCast, -1);
        }
    }

    /// <summary>
    /// MessageHandler.OnChat, main thread.
    /// </summary>
    public static void OnChat(string json)
    {
        P_Chat chat;
        try
        {
            chat = Rpc.ToObject<P_Chat>(JsonMapper.ToObject(json));
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogException(e);
            return;
        }
        if (chat != null)
        {
            EventCenter.Instance.Chat.Broadcast(chat);
        }
    }
}
