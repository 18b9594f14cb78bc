// Stand-in for the lab app host's Logininfo: the platform's login answer as the client reads it (JsonMapper).
public partial class Logininfo
{
    public int code;
    public string msg;
    public User user;

    public partial class User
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
}
