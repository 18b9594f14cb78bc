// Stand-in for the client's QuaviNor.ServiceNetworkManager, the analytics calls the game's screens make: button clicks and
// pay steps leave the DLL and are recorded.
namespace QuaviNor
{
    public enum PayStep
    {
        PAY_STEP_1,
        PAY_STEP_2,
        PAY_STEP_5,
        PAY_STEP_1000,
        shop_busy,
        shop_callback,
        shop_finish,
        shop_exception,
    }

    public partial class ServiceNetworkManager
    {
        public void SendButtonClick(string button)
        {
            HostCalls.Record("ServiceNetworkManager.SendButtonClick", button);
        }

        public void SendPayStep(PayStep step, string key, object extra = null, bool useMoney = false)
        {
            HostCalls.Record("ServiceNetworkManager.SendPayStep", step, key, useMoney);
        }
    }
}
