// Stand-in for the lab platform's school list and login: served over the schools and accounts the
// example or a test gives, answering JSON in the shape the client reads (login: code 1000 and the user, else code and msg). The
// older screens log in at the older path (/loginuser/dologin, query name and password), for platform accounts.
using LitJson;

public static partial class LabPlatform
{
    public const string SchoolListPath = "/appSchoolController/queryAppSchoolInfo";
    public const string LoginPath = "/appSchoolController/loginToApp";
    public const string OldLoginPath = "/loginuser/dologin";

    public class School
    {
        public string schoolName;
        public int schoolId;
        public string schoolDomain;
    }

    /// <summary>A platform user as the login answer gives it.</summary>
    public class User
    {
        public string loginID;
        public int id;
        public string name;
        public string zhuanName;
        public string banName;
        public string zwName;
        public string tel;
        public string mail;
        public int sex;
    }

    /// <summary>A user's credentials: thirdParty is "" for a platform account, or the third party ("ilab") that holds it.</summary>
    public class Account
    {
        public string password;
        public string thirdParty = "";
        public User user;

        /// <summary>False once the account is closed (ServeAccountClosing).</summary>
        public bool valid = true;
    }

    private class SchoolList
    {
        public School[] schoolInfos;
    }

    private class LoginAnswer
    {
        public int code;
        public string msg;
        public User user;
    }

    /// <summary>Serves the school list.</summary>
    public static void ServeSchools(params School[] schools)
    {
        Handle(SchoolListPath, request => JsonMapper.ToJson(new SchoolList { schoolInfos = schools }));
    }

    /// <summary>Serves the login (query loginId, password, thirdParty) and the older login over these accounts.</summary>
    public static void ServeLogin(params Account[] accounts)
    {
        Handle(LoginPath, request => LogIn(accounts, request, "loginId", Query(request, "thirdParty")));
        Handle(OldLoginPath, request => LogIn(accounts, request, "name", ""));
    }

    private static string LogIn(Account[] accounts, Request request, string idField, string thirdParty)
    {
        string id = Query(request, idField), password = Query(request, "password");
        foreach (var account in accounts)
            if (account.user.loginID == id && account.password == password && account.thirdParty == thirdParty)
                return JsonMapper.ToJson(new LoginAnswer { code = 1000, msg = "登录成功", user = account.user });
        return JsonMapper.ToJson(new LoginAnswer { code = 1001, msg = "账号或密码错误" });
    }

    private static string Query(Request request, string name)
    {
        string value;
        request.query.TryGetValue(name, out value);
        return value ?? "";
    }
}
