// Stand-in for the lab app host's DynamicInfinityItem: one recycled row of a DynamicInfinityListRenderer; the DLL's handler
// is given the data of the row each time the row is (re)used.
using System;
using UnityEngine;

public partial class DynamicInfinityItem : MonoBehaviour
{
    public Action<int> OnUpdateDataHandler;
}
