/*
 * Plain data holder for a web request result, with a message string and an integer status code and
 * no behaviour of its own.
 */
using HotFixProject.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
namespace HotFixProject
{
    public class UniversalityWebRequestMsg
    {
        /// <summary>
        /// 网络消息  
        /// </summary>
        public string msg;
        /// <summary>
        /// 网络状态码
        /// </summary>
        public int code;
     
    }
}
