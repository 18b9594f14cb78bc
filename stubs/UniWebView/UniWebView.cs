// Stand-in for the UniWebView plug-in's web view component (only named by the DLL; pages open through UniWebViewTools).
using UnityEngine;

public partial class UniWebView : MonoBehaviour
{
}
