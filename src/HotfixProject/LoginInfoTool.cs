/*
 * Reports whether the current login's user ID equals one fixed test ID, using exact,
 * case-sensitive string equality.
 */
using System;

namespace HotFixProject 
{
    class LoginInfoTool
    {
        /// <summary>
        /// 是测试ID
        /// </summary>
        /// <returns></returns>
        public static bool IsTestID()
        {
            return LogininfoArray.CurrentLogininfo.user.loginID.Equals("6010011");
        }
    }
    
}
