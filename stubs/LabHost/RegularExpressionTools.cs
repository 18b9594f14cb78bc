// Stand-in for the lab app host's RegularExpressionTools: checks a phone number (a mobile number: 11 digits, 1 then 3-9 first)
// and an e-mail address (name@domain with at least one dot after the @) against regular expressions.
using System.Text.RegularExpressions;

public static partial class RegularExpressionTools
{
    public static bool VerifyPhoneNumber(string text)
    {
        return text != null && Regex.IsMatch(text, @"^1[3-9][0-9]{9}$");
    }

    public static bool VerifyEmail(string text)
    {
        return text != null && Regex.IsMatch(text, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)+$");
    }
}
