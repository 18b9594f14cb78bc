// Stand-in for FMOD.Studio.EventInstance: a handle to a playing sound event (FmodPlayer starts one); valid until stopped.
namespace FMOD.Studio
{
    public partial struct EventInstance
    {
        internal Playing handle;

        public bool isValid()
        {
            return handle != null && !handle.stopped;
        }

        /// <summary>The sound behind a handle; copies of the handle share it.</summary>
        internal class Playing
        {
            public string eventName;
            public bool stopped;
        }
    }
}
