// Stand-in for the lab app host's SchoolInfo: one school of the platform's list.
public partial class SchoolInfo
{
    public string schoolName;
    public int schoolId;
    public string schoolDomain;
}
