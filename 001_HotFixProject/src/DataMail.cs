/*
 * Mail config keyed by mail type, with type checks by fixed ids and ranges, and text building for
 * a mail's four text slots. A mail's parameter string holds sections separated by '&', one per
 * slot: 0 outer title, 1 outer desc, 2 inner title, 3 inner desc. Each section holds up to five
 * '$'-separated values, which are translated and formatted into the slot's format string.
 * Description results then pass through GlobalUtils.SolveLine.
 */
using System;
using System.Collections.Generic;

public class DataMail
{
    public const int MaxMailsToShow = 10; // 根据策划需求显示的最大邮件数量
    public Dictionary<int, cfg_mail> Data { get; private set; }

    public void Init(Dictionary<int, cfg_mail> data)
    {
        Data = data;
    }

    public cfg_mail GetData(int mtype)
    {
        cfg_mail outValue;
        Data.TryGetValue(mtype, out outValue);

        if(outValue == null)
            throw new KeyNotFoundException("Can't find the mail data, type = " + mtype);

        return outValue;
    }

    public int GetMailClass(int mtype)
    {
        return GetData(mtype).type;
    }

    #region
    public bool IsScoutMail(int mtype)
    {
        // Exactly types 171 to 174 count as scout mail; battle mail is the inclusive range 200 to
        // 270.
        return mtype == 172 ||
               mtype == 171 ||
               mtype == 174 ||
               mtype == 173;
    }

    public bool IsBattleMail(int mtype)
    {
        //战斗报告
        return mtype >= 200 && mtype <= 270;
    }
    #endregion

    private string CreateMailText(int index, string mailParams, string format)
    {
        string[] paramsArr = new string[0];
        // An empty mailParams leaves zero arguments, so the format is returned without
        // string.Format and any braces in it stay as written; a null mailParams passes this test
        // and then throws on Split.
        if (mailParams != "")
        {
            string[] mailParamsArr = mailParams.Split('&');
            // For "a$b&c&d&e" with index 0 this yields ["a","b"]; an index past the last section
            // throws IndexOutOfRangeException.
            paramsArr = mailParamsArr[index].Split('$');
        }

        for (int i = 0; i < paramsArr.Length; i++)
        {
            paramsArr[i] = Lang.TranslateJsonString(paramsArr[i]);
        }

        string data = format;
        // Missing arguments are padded with empty strings up to five, so a format may use {0} to
        // {4} whatever the count; more than five values throws.
        switch (paramsArr.Length)
        {
            case 0:
                break;
            case 1:
                data = string.Format(data, paramsArr[0], "", "", "", "");
                break;
            case 2:
                data = string.Format(data, paramsArr[0], paramsArr[1], "", "", "");
                break;
            case 3:
                data = string.Format(data, paramsArr[0], paramsArr[1], paramsArr[2], "", "");
                break;
            case 4:
                data = string.Format(data, paramsArr[0], paramsArr[1], paramsArr[2], paramsArr[3], "");
                break;
            case 5:
                data = string.Format(data, paramsArr[0], paramsArr[1], paramsArr[2], paramsArr[3], paramsArr[4]);
                break;
            default:
                throw new Exception(string.Format("Undefiend mail params count,  mailParams={0} ", mailParams));
        }
        return data;
    }

    private bool IsUndefinedText(string _text)
    {
        // Null, empty and the literal "t_0" all count as undefined text.
        if (_text == null || _text == "" || _text == "t_0")
            return true;

        return false;
    }

    public string GetMailOutDesFormat(int mtype)
    {
        string temp;
        cfg_mail data = GetData(mtype);

        if (IsUndefinedText(data.out_desc))
        { temp = data.out_desc; }
        else
        { temp = data.out_desc; }

        //针对word设置换行符无法导入比较现实的问题，临时开辟的换行
        return GlobalUtils.SolveLine(temp);
    }

    public string GetMailOutTitle(int mtype, string mailParams)
    {
        var data = GetData(mtype);
        if (IsUndefinedText(data.out_title))
            return CreateMailText(0, mailParams, data.out_title);

        return CreateMailText(0, mailParams, data.out_title);
    }

    public string GetMailOutDesc(int mtype, string mailParams)
    {
        string temp;
        cfg_mail data = GetData(mtype);

        if (IsUndefinedText(data.out_desc))
        { temp = CreateMailText(1, mailParams, data.out_desc); }

        else
        { temp = CreateMailText(1, mailParams, data.out_desc); }

        //针对word设置换行符无法导入比较现实的问题，临时开辟的换行
        return GlobalUtils.SolveLine(temp);
    }

    public string GetMailInTitle(int mtype, string mailParams)
    {
        var data = GetData(mtype);
        if (IsUndefinedText(data.in_title))
            return CreateMailText(2, mailParams, data.in_title);

        return CreateMailText(2, mailParams, data.in_title);
    }

    public string GetMailInDesc(int mtype, string mailParams)
    {
        string temp;
        var data = GetData(mtype);

        if (IsUndefinedText(data.in_desc))
        { temp = CreateMailText(3, mailParams, data.in_desc); }

        else
        { temp = CreateMailText(3, mailParams, data.in_desc); }

        //针对word设置换行符无法导入比较现实的问题，临时开辟的换行
        return GlobalUtils.SolveLine(temp);
    }

}
