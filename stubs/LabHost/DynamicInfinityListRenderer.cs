// Stand-in for the lab app host's DynamicInfinityListRenderer: a recycled list. InitRendererList makes the pool of rows a
// screen holds (copies of the row template, its first child, hidden); SetDataProvider hands the data to the rows in order,
// showing each used row and calling its update handler, and hides the rows left over. Nothing is laid out or scrolled.
using System.Collections.Generic;
using UnityEngine;

public partial class DynamicInfinityListRenderer : MonoBehaviour
{
    private const int PoolSize = 8;
    private DynamicInfinityItem[] rows = new DynamicInfinityItem[0];

    public DynamicInfinityItem[] InitRendererList()
    {
        foreach (var row in rows)
            Destroy(row.gameObject);
        var template = transform.childCount > 0 ? transform.GetChild(0) : transform.Find("item");
        template.gameObject.SetActive(false);
        rows = new DynamicInfinityItem[PoolSize];
        for (int i = 0; i < PoolSize; i++)
        {
            var row = Instantiate(template.gameObject, transform);
            rows[i] = row.GetComponent<DynamicInfinityItem>() ?? row.AddComponent<DynamicInfinityItem>();
        }
        return rows;
    }

    public void SetDataProvider(List<int> data)
    {
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i].gameObject.SetActive(i < data.Count);
            if (i < data.Count)
                rows[i].OnUpdateDataHandler?.Invoke(data[i]);
        }
    }
}
