/*
 * Checks the mail, private mail, blacklist, broadcast, profile and sharing rules in two ways.
 * MailChatJobsTests calls the server's handlers directly for the base class's player _p, with two
 * extra logins as recipients, and reads the results back from the players' JSON rows.
 * MailChatRunFixture drives one real player process through a scripted session, and its '@'
 * actions, run under the world's lock, send the friend's chat lines and copy the server's state at
 * the end. MailChatJobsPlayerTests only searches that printed output and the copied state, so all
 * its tests share the single run.
 */
using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs of mail, chat and sharing G25-G29. Rules and error paths, through the server's handlers and the p16.sql rows.
public class MailChatJobsTests : ServerRules
{
    /// <summary>
    /// Two more accounts in the same world as _p: _other receives mail and is blocked, and _enemy
    /// is a recipient whose ustate differs from _p's.
    /// </summary>
    readonly PlayerState _other, _enemy;

    public MailChatJobsTests() : base("mail-rules")
    {
        _other = _world.Login("mail-friend", "pw", out _);
        _enemy = _world.Login("mail-enemy", "pw", out _);
        // This ustate is what moves mail to _enemy onto the other price, the 10|-2 checked in the
        // private-mail test.
        _enemy.Info["ustate"] = 2;
        // Level 30 is the lowest the private-mail and ship-share handlers accept; the tests drop
        // it to 29 to see code 3.
        _p.Info["ulevel"] = 30;
    }

    /// <summary>
    /// Looks a mail up by mid in a player's mail rows; the delete test relies on it giving null
    /// once the mail is gone.
    /// </summary>
    JsonData Mail(PlayerState p, int mid) => J.Find(p["mails"], "mid", mid);

    // ---- G25 mail

    [Fact]
    public void Mail_list_runs_newest_first_and_its_classes_come_from_cfg_mail()
    {
        // Adds a fresh mail of type 173 to _p, so as the newest it must head the list.
        Jobs_Mail.Mail(_p, 173, 2, "x&x&x&x", "", null);
        var list = Call("getAllMails")[1];
        var ts = J.Items(list).Select(m => J.L(m, "ts")).ToList();
        // Sorting the timestamps newest first must leave them unchanged, so the handler returns
        // them in descending ts order.
        Assert.Equal(ts.OrderByDescending(t => t), ts);
        Assert.Equal(173, J.I(list[0], "mtype"));
        Assert.Equal(1, Kit.MailClass(J.Obj("mtype", 170, "mclass", 2)));   // private mail sits with the system mail
        Assert.Equal(2, Kit.MailClass(J.Obj("mtype", 171, "mclass", 1)));   // scout report
        var meta = Call("getUserMailInfo")[1];
        Assert.Equal(1, J.I(meta, "sys_unread"));
        Assert.Equal(3, J.I(meta, "report_unread"));
    }

    [Fact]
    public void An_attachment_is_claimed_once_and_its_resources_are_given()
    {
        var r = Call("getMailReward", 1);
        Assert.Equal("1|5000,2|5000", (string)r[1]["get_items"]);
        // 25000 expects the 5000 metal of the attachment on top of the player's seeded metal.
        Assert.Equal(25000, J.L(_p.Res, "num_metal"));
        Assert.Equal(1, J.I(Mail(_p, 1), "isread"));
        // A second claim of the same mail and a claim on a mail with nothing attached both answer
        // code 3, while an unknown mid answers 2.
        Assert.Equal(3, Code(Call("getMailReward", 1)));
        Assert.Equal(3, Code(Call("getMailReward", 2)));   // nothing attached
        Assert.Equal(2, Code(Call("getMailReward", 999)));
    }

    [Fact]
    public void Delete_all_takes_only_read_unlocked_claimed_mails_of_the_class()
    {
        // Order matters: readAllMail marks the reports read so delAllMail can take them, and mail
        // 3 is locked before that same delete-all so it survives.
        Call("readAllMail", 2);
        Call("lockMail", 3);
        Call("delAllMail", 2);
        Assert.Null(Mail(_p, 2));                 // read scout report
        Assert.NotNull(Mail(_p, 3));              // locked
        // Mail 1 is read, but its attachment is unclaimed, so the class-1 delete-all still keeps
        // it.
        Call("readMail", 1);
        Call("delAllMail", 1);
        Assert.NotNull(Mail(_p, 1));              // its attachment is not claimed yet
        // Once the lock is lifted, delMail removes the single mail.
        Call("unlockMail", 3);
        Call("delMail", 3);
        Assert.Null(Mail(_p, 3));
        // Of the seeded mails only mail 1 is left.
        Assert.Equal(1, Call("getAllMails")[1].Count);
    }

    [Fact]
    public void A_battle_report_replays_from_its_owner_and_report_id()
    {
        // The detail of mail 3 carries the owner uid and report_id needed to fetch its replay.
        var d = Call("getMailDetail", 3)[1];
        var rep = Call("getBattleReport", J.I(d, "owner"), J.S(d, "report_id"));
        Assert.Equal(1, Code(rep));
        Assert.Equal(2, J.Items(rep[1]["rounds"]).Count(r => J.I(r, "atk_uuid") == 1));
        // An unknown report id answers code 2.
        Assert.Equal(2, Code(Call("getBattleReport", _p.Uid, "gone")));
    }

    // ---- G26 private mail and backup calls

    [Fact]
    public void Private_mail_costs_crystal_in_the_faction_and_crystals_across_it()
    {
        // The answer is the cost as type|delta: inside the faction it is 1000 of resource 2, which
        // leaves 19000.
        var r = Call("sendMailToUser", _other.Uid, "明天一起进攻", 0);
        Assert.Equal("2|-1000", (string)r[1]);
        Assert.Equal(19000, J.L(_p.Res, "num_crystal"));
        var mail = J.Items(_other["mails"]).Single(m => J.I(m, "mtype") == 170);
        // Call acts for _p, so the recipient's own detail call goes through the handler table with
        // _other as the player.
        var detail = _rpc.Get("getPrivateMailDetail")(_other, J.Arr(J.I(mail, "mid")))[1];
        Assert.Equal("明天一起进攻", J.S(detail, "content"));
        Assert.Equal(_p.Uid, J.I(detail, "uid"));
        // Mail to _enemy is priced 10|-2 instead, taking 2 ugold from 500 to leave 498.
        Assert.Equal("10|-2", (string)Call("sendMailToUser", _enemy.Uid, "hello", 0)[1]);
        Assert.Equal(498, J.I(_p.Info, "ugold"));
    }

    [Fact]
    public void Private_mail_is_refused_below_level_30_for_meaningless_text_and_without_the_cost()
    {
        Assert.Equal("请不要发送无意义的信息", Text(Call("sendMailToUser", _other.Uid, "123 !?", 0)));
        // 999 is one short of the 1000 cost: the mail is refused with code 100 and the crystal
        // stays as it was.
        _p.Res["num_crystal"] = 999L;
        Assert.Equal(100, Code(Call("sendMailToUser", _other.Uid, "hello", 0)));
        Assert.Equal(999L, J.L(_p.Res, "num_crystal"));
        // At level 29 the level check answers code 3, and none of the three refused mails reached
        // _other.
        _p.Info["ulevel"] = 29;
        Assert.Equal(3, Code(Call("sendMailToUser", _other.Uid, "hello", 0)));
        Assert.DoesNotContain(J.Items(_other["mails"]), m => J.I(m, "mtype") == 170);
    }

    // ---- G27 chat and blacklist

    [Fact]
    public void Blocking_is_refused_for_oneself_and_a_blocked_sender_is_filtered()
    {
        Assert.Equal("不能拉黑自己", Text(Call("blockChatUid", _p.Uid)));
        // Blocking the same uid twice leaves one entry, and that entry stores the blocked player's
        // name.
        Call("blockChatUid", _other.Uid);
        Call("blockChatUid", _other.Uid);
        Assert.Single(J.Items(_p["blocks"]));
        Assert.Equal(J.S(_other.Info, "uname"), J.S(_p["blocks"][0], "uname"));
        // Kit.Blocks reads the blacklist, and it turns false again after unblockChatUid.
        Assert.True(Kit.Blocks(_p, _other.Uid));
        Call("unblockChatUid", _other.Uid);
        Assert.False(Kit.Blocks(_p, _other.Uid));
    }

    [Fact]
    public void A_world_broadcast_spends_the_broadcast_item_else_its_price()
    {
        // With one 14001 item in the bag the broadcast uses it and leaves ugold at 500; the next
        // broadcast, with no item left, takes the 20 price.
        _p.AddItem(14001, 1);
        Assert.True(Kit.PayBroadcast(_p));
        Assert.Equal(0, _p.ItemCount(14001));
        Assert.Equal(500, J.I(_p.Info, "ugold"));
        Assert.True(Kit.PayBroadcast(_p));
        Assert.Equal(480, J.I(_p.Info, "ugold"));   // cfg_item_price 14001
        // 19 is below the 20 price, so PayBroadcast fails and takes nothing.
        _p.Info["ugold"] = 19;
        Assert.False(Kit.PayBroadcast(_p));
        Assert.Equal(19, J.I(_p.Info, "ugold"));
        Assert.Equal(100, Code(Call("buyItem", 14001, 1)));   // buying one needs the same crystals
    }

    // ---- G28 profiles

    [Fact]
    public void A_profile_names_the_commander_and_an_unknown_uid_is_refused()
    {
        // The profile holds the commander's uinfo and a castle whose planet_id equals the player's
        // castle_id; uid 1 gets the not-found text.
        var r = Call("getTargetPlayerInfo", _other.Uid)[1];
        Assert.Equal("mail-friend", J.S(r["uinfo"], "uname"));
        Assert.Equal(J.I(_other.Info, "castle_id"), J.I(r["castle"], "planet_id"));
        Assert.Equal("找不到该指挥官", Text(Call("getTargetPlayerInfo", 1)));
    }

    // ---- G29 sharing

    [Fact]
    public void Three_shares_a_day_are_free_then_each_costs_5_crystals()
    {
        // The first three battle-log shares of the day report gold 0; the fourth reports count 4
        // and gold 5, taking ugold from 500 to 495.
        for (int i = 1; i <= 3; i++) Assert.Equal(0, J.I(Call("shareBattleLog", 3)[1], "gold"));
        var paid = Call("shareBattleLog", 3)[1];
        Assert.Equal(5, J.I(paid, "gold"));
        Assert.Equal(4, J.I(paid, "count"));
        Assert.Equal(495, J.I(_p.Info, "ugold"));
        // The scout-report share has its own counter, so its first share is still free.
        Assert.Equal(0, J.I(Call("shareSpyMail", 2)[1], "gold"));   // each kind counts apart
        Assert.Equal(2, Code(Call("shareSpyMail", 3)));              // not a scout report
        // With 4 ugold a paid share fails with code 100.
        _p.Info["ugold"] = 4;
        Assert.Equal(100, Code(Call("shareBattleLog", 3)));
        _p.Info["ulevel"] = 29;
        Assert.Equal(3, Code(Call("shareShip", 101001, "看看我的船")));
    }
}

// One player run of a level-40 commander (an account made before the player signs in) with a friend of the same faction:
// chat, the friend's profile, a private mail, blocking, then the mailbox with shares of a battle and a scout report (G25-G29).
public class MailChatRunFixture : RunFixture
{
    public JsonData Me, FriendMails, Blocks, Mails, Daily;
    public int Gold, Broadcasts, Crystal;

    /// <summary>
    /// Both accounts are made inside the world's lock before the player starts, so the script signs
    /// in to an account that already exists.
    /// </summary>
    public MailChatRunFixture()
    {
        var w = Run.Server.World;
        PlayerState me, friend;
        lock (w.Lock)
        {
            me = w.Login("mailchat", "pw", out _);
            me.Info["ulevel"] = 40;
            friend = w.Login("mc_friend", "pw", out _);
            friend.Info["ulevel"] = 35;
        }
        // Path prefixes for the UI objects: M is the main menu, T the chat dialog, C the profile
        // dialog, S the send-mail dialog and E the mailbox, while Y is the click that confirms a
        // yes/no alert.
        const string M = "Loading/pfb_MainMenuBottom/Canvas/Menu/", T = "Dialogs/_D_Talk/", C = "Dialogs/_D_CheckPlayerInfo/GameObject/",
            S = "Dialogs/_D_Tips_SendMail/", E = "Dialogs/_D_Email/", Y = "click AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n";
        Output = Run.Run(string.Format(PlayerRun.SignIn, "mailchat") +
            // G27: faction chat (an empty message first), the friend's answer, a paid world broadcast
            "click " + M + "Bars/Chat\nuntil " + T + "Input/InputField\n" +
            "click " + T + "Input/SendToLocal/Btn_send\nwait 5\n" +
            "type " + T + "Input/InputField 大家好，我是新来的指挥官\nclick " + T + "Input/SendToLocal/Btn_send\nuntil 大家好，我是新来的指挥官\n" +
            "@friend says hello\nuntil 你好，指挥官\n" +
            "click " + T + "Input/SendToLocal/Btn_Switch1\ntype " + T + "Input/InputField 全服广播测试\nclick " + T + "Input/SendToWorld/Btn_sendWorld\n" +
            "until AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" + Y + "until 全服广播测试\nshow\n" +
            // G28: the friend's profile; G26: a meaningless mail, then a real one
            "click " + T + "Main/Viewport/Content/ListItemModelOther/Img_Head\nuntil " + C + "_btnSendMsg\nwait 5\nshow\n" +
            "click " + C + "_btnSendMsg\nuntil " + S + "InputField\n" +
            "type " + S + "InputField 12345\nclick " + S + "Button/Btn_send\nwait 3\n" + Y + "wait 5\n" +
            "click AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "type " + S + "InputField 明天一起进攻海盗吧\nclick " + S + "Button/Btn_send\nwait 3\n" + Y + "until 邮件已发送\n" +
            // G27/G28: block the friend; the next line from the friend does not arrive
            "click " + C + "_btnBlockMsg\nwait 10\n@friend says again\nwait 30\n" +
            "click Dialogs/_D_CheckPlayerInfo/__BtnClose\nwait 5\nclick " + T + "__BtnClose\nwait 5\n" +
            // G25: claim the system mail's attachment; G29: share the battle report; read all, lock, delete all
            "click " + M + "Button_Root_Main/Button_Mail\nuntil " + E + "List_System/Viewport/Content/Item/Btn_open\n" +
            "click " + E + "List_System/Viewport/Content/Item/Btn_open\nuntil 领取奖励\n" +
            "click Dialogs/_D_Top_Email/MailTab1/Prize/Btn_get\nuntil 已领取\nshow\nclick Dialogs/_D_Top_Email/__BtnClose\nwait 5\n" +
            "click " + E + "Btn_Tab2\nwait 5\nclick " + E + "List_Normal/Viewport/Content/Item[1]/Btn_open\nuntil Dialogs/_D_Top_Email/MailTab3/FightInf/Btns/Btn_share\n" +
            "click Dialogs/_D_Top_Email/MailTab3/FightInf/Btns/Btn_share\nuntil AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" + Y + "until 分享成功\n" +
            "click Dialogs/_D_Top_Email/__BtnClose\nwait 5\nclick " + E + "List_Normal/Viewport/Content/Item/Btn_open\nuntil Dialogs/_D_Top_Email/MailTab2/BtnDele/Btn_share\n" +
            "click Dialogs/_D_Top_Email/MailTab2/BtnDele/Btn_share\nuntil AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" + Y + "wait 5\nclick Dialogs/_D_Top_Email/__BtnClose\nwait 5\n" +
            "click " + E + "List_Normal/Viewport/Content/Item[1]/Btn_lock\nwait 5\nclick " + E + "ButtonReadAll\nwait 5\n" +
            "click " + E + "ButtonDeleteAll\nuntil AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" + Y + "until 成功删除邮件\nshow\n" +
            "click " + E + "ButtonDeleteAll\nuntil AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" + Y + "until 没有需要删除的邮件\n" +
            // G29: the shared battle report, tapped in chat, opens its mail view
            "click " + E + "__BtnClose\nwait 5\nclick " + M + "Bars/Chat\nuntil " + T + "Input/InputField\nwait 30\n" +
            "click " + T + "Main/Viewport/Content/ListItemModelMe[2]/Chat/State/Text_msg\nuntil Dialogs/_D_Top_Email/MailTab3/FightInf 300\nshow\n" +
            "@state\n", at =>
            {
                // The actions run under the world's lock so that they do not change the world
                // while the server handles the player's requests.
                lock (w.Lock)
                {
                    // The friend's reply is sent from the server side as a faction chat line,
                    // which the player must then show.
                    if (at == "friend says hello") Kit.Chat(friend, 0, "你好，指挥官", null);
                    else if (at == "friend says again")
                    {
                        // The block is a click the server may not have handled yet; Until drops
                        // the lock while it waits, without which the block could never be applied
                        // before the second line is sent.
                        PlayerRun.Until(w, () => Kit.Blocks(me, friend.Uid));   // the block has reached the server
                        Kit.Chat(friend, 0, "还在吗？", null);
                    }
                    else
                    {
                        // At the final '@state' line the results are copied: the round trip
                        // through ToJson and Parse makes copies, so the tests see the state as it
                        // was at the end of the run.
                        Me = J.Parse(me.Info.ToJson()); FriendMails = J.Parse(friend["mails"].ToJson()); Blocks = J.Parse(me["blocks"].ToJson());
                        Mails = J.Parse(me["mails"].ToJson()); Daily = J.Parse(me["daily_action"].ToJson());
                        Gold = J.I(me.Info, "ugold"); Broadcasts = me.ItemCount(14001); Crystal = J.I(me.Res, "num_crystal");
                    }
                }
            });
    }
}

public class MailChatJobsPlayerTests : RunTests<MailChatRunFixture>
{
    public MailChatJobsPlayerTests(MailChatRunFixture f) : base(f) { }

    [Fact]
    public void G25_the_mailbox_claims_an_attachment_and_deletes_the_read_reports_but_not_the_locked_one()
    {
        Has("_D_Top_Email/MailTab1/Prize/Btn_get [Button disabled] \"已领取\"");
        Has("MessageRoot/HintReward(Clone)/01/Text_Count \"x5,000\"");
        Has("成功删除邮件1封");
        Has("没有需要删除的邮件");
        // After both delete-alls only mails 1 and 3 remain: 3 through its lock, and 1 with its
        // attachment claimed.
        Assert.Equal(new[] { 1, 3 }, J.Items(_f.Mails).Select(m => J.I(m, "mid")).OrderBy(x => x));
        Assert.Equal(1, J.I(J.Find(_f.Mails, "mid", 3), "is_lock"));
        Assert.Equal(1, J.I(J.Find(_f.Mails, "mid", 1), "isget"));
    }

    [Fact]
    public void G26_a_private_mail_reaches_the_friend_and_costs_1000_crystal_after_a_meaningless_one_is_refused()
    {
        // The digits-only mail raises the refusal alert, and only the second text is sent.
        Has("[alert] AlertRoot/AlertOK(Clone): 请不要发送无意义的信息");
        Has("邮件已发送");
        var mail = J.Items(_f.FriendMails).Single(m => J.I(m, "mtype") == 170);
        Assert.StartsWith("mailchat&", J.S(mail, "params"));
        Assert.Equal(25000 - 1000, _f.Crystal);   // 20000 + the claimed 5000, less the mail
    }

    [Fact]
    public void G27_faction_chat_and_a_paid_broadcast_show_and_a_blocked_friend_is_not_heard()
    {
        Has("请输入聊天信息");
        Has("ListItemModelMe/Chat/State/Text_msg \"大家好，我是新来的指挥官\"");
        Has("ListItemModelOther/Chat/State/Text_msg \"你好，指挥官\"");
        Has("[alert] AlertRoot/AlertYesNo(Clone): 星际广播不足，是否花费20氪晶购买？");
        Has("Chat/World/Text_msg \"全服广播测试\"");
        // The friend's second line was sent after the block reached the server, so it must appear
        // nowhere in the output.
        Assert.DoesNotContain("还在吗？", _f.Output);
        // No 14001 item is left, and the alert offered to buy the broadcast for 20 before it was
        // sent.
        Assert.Equal(0, _f.Broadcasts);
        Assert.Equal(new[] { "mc_friend" }, J.Items(_f.Blocks).Select(b => J.S(b, "uname")));
    }

    [Fact]
    public void G28_the_friends_profile_shows_name_and_level()
    {
        Has("_D_CheckPlayerInfo/GameObject/Text/_txtName \"mc_friend\"");
        Has("_D_CheckPlayerInfo/GameObject/Text/_txtLevel");
    }

    [Fact]
    public void G29_a_shared_battle_report_appears_in_chat_and_counts_a_free_share()
    {
        Has("分享成功");
        // Only the battle share counts here, and as the first of the day it was free.
        Assert.Equal(1, J.I(_f.Daily, "share_battle_log_count"));
        Assert.Equal(500 - 20, _f.Gold);   // only the broadcast was paid
    }

    [Fact]
    public void G29_the_shared_battle_report_tapped_in_chat_opens_its_mail_view()
    {
        // This line is printed once the wait for the battle-report view ends, so its presence
        // shows that the tap in chat opened it.
        Has("[player] until Dialogs/_D_Top_Email/MailTab3/FightInf: after");
    }

    [Fact]
    public void G29_the_shared_reports_are_named_in_chat_by_their_mail_titles()
    {
        Has("ListItemModelMe[2]/Chat/State/Text_msg \"分享了战斗信息：进攻胜利\"");
        Has("ListItemModelMe[3]/Chat/State/Text_msg \"分享了侦察信息：侦察成功\"");
    }

    [Fact]
    public void G25_G29_the_seeds_battle_report_has_its_mails_time_and_the_attack_comes_from_the_base()
    {
        // The report's attacker coordinate must be the player's own castle_id converted to
        // map-position text.
        Has("User_01/Text_coord \"" + WorldPositionCul.PlanetId_to_WorldPos_String(J.I(_f.Me, "castle_id")) + "\"");
        // The last printed mail time must not show 1970, the year of a zero Unix timestamp.
        Assert.DoesNotContain("1970", _f.Output.Split('\n').Last(l => l.Contains("Top_inf/Text_Time")));
    }
}
