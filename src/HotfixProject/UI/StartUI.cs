/*
 * Plain class holding only an empty private Start method.
 */
using UnityEngine;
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
