/*
 * Sets fame to the fixed value 111 on the given profile load element, then returns that element.
 */
using HotFixProject;
using NortetiaClient;
using NortetiaClient.ProfileHandler;

namespace HotFixProject
{
    public class HotFix
    {
        public static ProfileLoadElement DoHotFix(ProfileLoadElement element)
        {
            element.fame = 111;
            return element;
        }
    }
}
