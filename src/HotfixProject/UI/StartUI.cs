using DG.Tweening;
using belneLor;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    public class StartUI
    {
        void Start()
        {
        
        }
    }
}
