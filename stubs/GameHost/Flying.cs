// Stand-in for the game's fly-in reward icons (QuaviNor.UI): PortraitUIMobileFlyingItemManager (the hooks the DLL sets,
// and the fly settings: host data) and PortraitUIMobileFlyingItem, an icon that flies from its start to its target over
// its duration of frame time and then hides itself (so a pool finds it free again).
using System;
using QuaviNor.General;
using QuaviNor.Table;
using UnityEngine;

namespace QuaviNor.UI
{
    /// <summary>How many icons fly for a count: minCount + count / addOneCount, at most maxCount.</summary>
    public partial class ResourceItemFlyNumber
    {
        public int minCount;
        public int addOneCount;
        public int maxCount;
        public Vector2 commonSpawnInternal;
        public float maxSpawnTime;
    }

    public partial class PortraitUIMobileFlyingItemManager : ManagerBase<PortraitUIMobileFlyingItemManager>
    {
        /// <summary>The hooks the host calls to fly icons; the DLL sets them (HotfixManager.Init).</summary>
        public static Action<int, Vector3, Vector3> FlyActiveV2;
        public static Action<int, Vector3, Vector3> FlyExpV2;
        public static Action<Item, long, Vector3, Action<PortraitUIMobileFlyingItem>> FlyItem;

        public Vector2 durationRange = new Vector2(0.5f, 1f);
        public Vector2Int yRange = new Vector2Int(-100, 100);
        public Sprite exp = Resources.Load<Sprite>("FlyingItem/exp");
        public Sprite active = Resources.Load<Sprite>("FlyingItem/active");
        public ResourceItemFlyNumber expConfig = Default();
        public ResourceItemFlyNumber activeConfig = Default();
        public ResourceItemFlyNumber cassette = Default();
        public ResourceItemFlyNumber diamondConfig = Default();
        public ResourceItemFlyNumber staminna = Default();
        public ResourceItemFlyNumber common = Default();

        private static ResourceItemFlyNumber Default()
        {
            return new ResourceItemFlyNumber { minCount = 4, addOneCount = 2, maxCount = 10, commonSpawnInternal = new Vector2(0.1f, 0.2f), maxSpawnTime = 2f };
        }
    }

    public partial class PortraitUIMobileFlyingItem : MonoBehaviour
    {
        public float duration = 1f;
        public float yRange;
        public bool inverse;

        /// <summary>What the icon shows and where it flies (for a test to read).</summary>
        public Sprite Sprite;
        public Item ShownItem;
        public Vector3 Start;
        public Vector3 Target;
        public bool Flying;
        private float elapsed;

        public void Play(Item item, Vector3 target, Vector3 start, bool useItemSprite)
        {
            ShownItem = item;
            Fly(item == null ? null : item.GetSprite(), target, start);
        }

        /// <summary>The index-th of count icons sent together.</summary>
        public void PlayLogic(Sprite sprite, int index, int count, Vector3 target, Vector3 start)
        {
            Fly(sprite, target, start);
        }

        public void TryRefreshUI(Item item)
        {
            ShownItem = item;
        }

        private void Fly(Sprite sprite, Vector3 target, Vector3 start)
        {
            Sprite = sprite;
            Start = start;
            Target = target;
            elapsed = 0f;
            Flying = true;
            transform.position = start;
        }

        private void Update()
        {
            if (!Flying)
                return;
            elapsed += UnityEngine.Time.deltaTime;
            if (elapsed < duration)
                return;
            Flying = false;
            transform.position = Target;
            gameObject.SetActive(false);
        }
    }
}
