// Stand-in for the lab platform's user services: the records a user posts, the profile change and the closing
// of an account, over the accounts the example or a test gives; each answers {code, msg}, code 200 when done.
using System.Collections.Generic;
using LitJson;

public static partial class LabPlatform
{
    public const string RecordsPath = "/appSchoolController/saveMyRecordToApp";
    public const string ProfilePath = "/appSchoolController/changeMyInfoToApp";
    public const string CloseAccountPath = "/appSchoolController/changeMyValidToApp";

    /// <summary>The records each user posted last, by user id: kind -> lab ids, oldest first.</summary>
    public static readonly Dictionary<int, Dictionary<int, List<string>>> SavedRecords = new Dictionary<int, Dictionary<int, List<string>>>();

    private class Answer
    {
        public int code;
        public string msg;
    }

    /// <summary>Keeps the records a user posts (form fields id and records).</summary>
    public static void ServeRecords()
    {
        Handle(RecordsPath, request =>
        {
            var kinds = new Dictionary<int, List<string>>();
            foreach (JsonData array in JsonMapper.ToObject(request.form["records"])["recordLabDataArrays"])
            {
                var labs = new List<string>();
                foreach (JsonData record in array["recordLabDatas"])
                    labs.Add((string)record["LabId"]);
                kinds[(int)array["recordLabType"]] = labs;
            }
            SavedRecords[int.Parse(request.form["id"])] = kinds;
            return JsonMapper.ToJson(new Answer { code = 200, msg = "保存成功" });
        });
    }

    /// <summary>Changes the phone and mail (and name) a user sends, those not empty (form fields id, name, tel, mail).</summary>
    public static void ServeProfile(params Account[] accounts)
    {
        Handle(ProfilePath, request =>
        {
            var account = FindById(accounts, request);
            if (account == null)
                return JsonMapper.ToJson(new Answer { code = 404, msg = "用户不存在" });
            if (request.form["name"] != "")
                account.user.name = request.form["name"];
            if (request.form["tel"] != "")
                account.user.tel = request.form["tel"];
            if (request.form["mail"] != "")
                account.user.mail = request.form["mail"];
            return JsonMapper.ToJson(new Answer { code = 200, msg = "修改成功" });
        });
    }

    /// <summary>Closes the account of the user sent (form field id).</summary>
    public static void ServeAccountClosing(params Account[] accounts)
    {
        Handle(CloseAccountPath, request =>
        {
            var account = FindById(accounts, request);
            if (account == null)
                return JsonMapper.ToJson(new Answer { code = 404, msg = "用户不存在" });
            account.valid = false;
            return JsonMapper.ToJson(new Answer { code = 200, msg = "注销成功" });
        });
    }

    private static Account FindById(Account[] accounts, Request request)
    {
        foreach (var account in accounts)
            if (account.user.id.ToString() == request.form["id"])
                return account;
        return null;
    }
}
