// Stand-in for the lab app host's Hint_Top_UI (belnelorLib.Tool): the hint strip at the top of the older screens, a host screen
// recorded in HostCalls.
namespace belnelorLib.Tool
{
    public partial class Hint_Top_UI
    {
        public static Hint_Top_UI instance { get; } = new Hint_Top_UI();

        public void OpenHint(string message, bool autoClose)
        {
            HostCalls.Record("Hint_Top_UI.OpenHint", message, autoClose);
        }
    }
}
