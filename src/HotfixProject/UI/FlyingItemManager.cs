/*
 * Animates reward icons flying from a start point to a resource counter on screen. FlyItemV2 picks
 * a prefab template and a target transform by item type, and may use a closer target on the shop
 * or battle pass windows it reads through Lua. It then starts SpawnV2, which hands the work to
 * SpawnLogic. SpawnLogic turns the reward amount into a clamped node count, takes inactive nodes
 * from a per-type pool or creates new ones under the hall UI's fx page, and starts each node's
 * flight. FlyExp and FlyActive skip the type switch and call SpawnLogic directly with their own
 * pools and configs. Init loads the templates and must run before any fly call.
 */
using System.Collections;
using System.Collections.Generic;
using QuaviNor.UI;
using UnityEngine;
using UnityEngine.UI;
using QuaviNor.General;
using QuaviNor.Table;
using QuaviNor;
using GameLogic;
using TMPro;
using XLua;
using System;
using HotfixProject.Component;
using XLuaAPI;

namespace HotfixProject.UI
{
    public class FlyingItemManager : ComponentBase
    {
        /// <summary>
        /// Set to the most recently initialized manager in Init; other code reaches the manager
        /// through it.
        /// </summary>
        public static FlyingItemManager instance;
        public PortraitUIMobileFlyingItem bagTemplate;
        public PortraitUIMobileFlyingItem casTemplate;
        public PortraitUIMobileFlyingItem diamondTemplate;
        public PortraitUIMobileFlyingItem expTemplate;
        public PortraitUIMobileFlyingItem staminaTemplate;
        public PortraitUIMobileFlyingItem battlePassTemplate;
        public PortraitUIMobileFlyingItem activeTemplate;
        /// <summary>
        /// Template for the current flight. FlyItemV2 writes it and SpawnV2 reads it, so the two
        /// must run back to back with no other fly call between them.
        /// </summary>
        PortraitUIMobileFlyingItem template;

        /// <summary>
        /// Builds a new config on every read, so a caller can change its copy without affecting
        /// later reads.
        /// </summary>
        private ResourceItemFlyNumber Default =>
            new ResourceItemFlyNumber()
            {
                minCount = 4,
                addOneCount = 2,
                maxCount = 10,
                commonSpawnInternal = new Vector2(.1f, .2f),
                maxSpawnTime = 2,
            };

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            instance = this;
            Debug.Log("初始化了ILRuntime FlyingManager");
            VariableNodeInit();
        }

        void VariableNodeInit()
        {
            casTemplate = GetTemplateFromAsset("casTemplate");
            diamondTemplate = GetTemplateFromAsset("diamondTemplate");
            bagTemplate = GetTemplateFromAsset("bagTemplate");
            expTemplate = GetTemplateFromAsset("expTemplate");
            staminaTemplate = GetTemplateFromAsset("staminaTemplate");
            battlePassTemplate = GetTemplateFromAsset("battlePassTemplate");
            activeTemplate = GetTemplateFromAsset("activeTemplate");
        }

        /// <summary>
        /// Looks up the object stored under key in the owner's asset reference and returns its
        /// flying-item component, or null if the object has no such component.
        /// </summary>
        PortraitUIMobileFlyingItem GetTemplateFromAsset(string key)
        {
            PortraitUIMobileFlyingItem result = null;
            GameObject gameObject = Owner.AssetReference.GetGameObj(key);
            result = gameObject.GetComponent<PortraitUIMobileFlyingItem>();
            return result;
        }

        /// <summary>
        /// Spawns nodes in pairs, one flying normally and one mirrored through inverse. It waits a
        /// random time from commonSpawnInternal between pairs, then adds one unpaired node if
        /// nodecount is odd. It reads the shared template field and reuses inactive entries of
        /// bagSpawned.
        /// </summary>
        IEnumerator Spawn(Item item, Vector3 targetPos, Vector3 startPos, int count, ResourceItemFlyNumber flyNumber)
        {
            // With minCount 4, addOneCount 2 and maxCount 10, a count of 5 gives 4 + 5/2 = 6
            // nodes, and a count of 20 gives 14, clamped to 10. Because this is integer division,
            // addOneCount must not be zero.
            int nodecount = Mathf.Clamp((int) (flyNumber.minCount + count / flyNumber.addOneCount), flyNumber.minCount, flyNumber.maxCount);
            int bothcount = nodecount / 2;
            Vector2 durationRange = ManagerBase<PortraitUIMobileFlyingItemManager>.instance.durationRange;
            Vector2Int yRange = ManagerBase<PortraitUIMobileFlyingItemManager>.instance.yRange;
            Transform parent = ManagerBase<PortailtHallUIManager>.instance.fxPage;
            for (int i = 0; i < bothcount; i++)
            {
                var node = bagSpawned.Find(x => !x.gameObject.activeInHierarchy);
                if (node == null)
                {
                    node = GameObject.Instantiate(template, parent);
                    bagSpawned.Add(node);
                }
                node.gameObject.SetActive(true);
                node.duration = UnityEngine.Random.Range(durationRange.x, durationRange.y);
                node.yRange = UnityEngine.Random.Range(yRange.x, yRange.y);
                node.inverse = false;
                node.Play(item, targetPos, startPos, true);
                var node2 = GameObject.Instantiate(template, parent);
                node2.gameObject.SetActive(true);
                node2.duration = UnityEngine.Random.Range(durationRange.x, durationRange.y);
                node2.yRange = UnityEngine.Random.Range(yRange.x, yRange.y);
                node2.inverse = true;
                node2.Play(item, targetPos, startPos, true);
                float ret = UnityEngine.Random.Range(flyNumber.commonSpawnInternal.x, flyNumber.commonSpawnInternal.y);
                yield return new WaitForSeconds(ret );
            }
            if (nodecount % 2 > 0)
            {
                var yrange = UnityEngine.Random.Range(yRange.x, yRange.y);
                var node = bagSpawned.Find(x => !x.gameObject.activeInHierarchy);
                if (node == null)
                {
                    node = GameObject.Instantiate(template, parent);
                    bagSpawned.Add(node);
                }
                node.gameObject.SetActive(true);
                node.yRange = yrange;
                node.inverse = false;
                node.Play(item, targetPos, startPos, true);
            }
        }
        /// <summary>
        /// Pools of flying nodes, one per kind of flight. A node is reused once it is inactive in
        /// the hierarchy, and nodes are never removed, so these lists only grow.
        /// </summary>
        List<PortraitUIMobileFlyingItem> bagSpawned = new List<PortraitUIMobileFlyingItem>();
        List<PortraitUIMobileFlyingItem> expSpawned = new List<PortraitUIMobileFlyingItem>();
        List<PortraitUIMobileFlyingItem> activeSpawned = new List<PortraitUIMobileFlyingItem>();
        public void FlyExp(int count, Vector3 targetPos, Vector3 startPos)
        {
            // A zero vector means no target was given, so the top bar's exp counter is used
            // instead.
            var target = targetPos == Vector3.zero ? UITopBar.instance.expTarget.position : targetPos;
            SpawnLogic(ManagerBase<PortraitUIMobileFlyingItemManager>.instance.exp, expTemplate, expSpawned, target, startPos, count, ManagerBase<PortraitUIMobileFlyingItemManager>.instance.expConfig);
        }

        public void FlyActive(int count, Vector3 targetPos, Vector3 startPos)
        {
            SpawnLogic(ManagerBase<PortraitUIMobileFlyingItemManager>.instance.active, activeTemplate, activeSpawned, targetPos, startPos, count, ManagerBase<PortraitUIMobileFlyingItemManager>.instance.activeConfig);
        }
        public void FlyItemAscend(Sprite sprite, long count, Vector3 startPos)
        {
            template = bagTemplate;
        }

        /// <summary>
        /// Node pools keyed by item type. FlyItemV2 adds an empty list the first time a type
        /// appears, and SpawnV2 indexes this dictionary on the assumption that the entry exists.
        /// </summary>
        private readonly Dictionary<ItemType, List<PortraitUIMobileFlyingItem>> allSpawned = new Dictionary<ItemType, List<PortraitUIMobileFlyingItem>>();
        public void FlyItemV2(Item item, long count, Vector3 startpos, Action<PortraitUIMobileFlyingItem> onAfterInstantiate = null)
         {
            // Only z is overwritten. SpawnV2 and SpawnLogic set it to 100 again, so the caller's
            // depth has no effect.
            startpos.z = 100;
            
            Transform targetTrans = null;

            if (!allSpawned.ContainsKey(item.Type))
            {
                allSpawned[item.Type] = new List<PortraitUIMobileFlyingItem>();
            }

            LuaTable shopPanel = ManagerBase<XLuaManager>.instance.GetLuaParam<LuaTable>("shopPanel");
            UIWindow shopWindow = shopPanel.Get<UIWindow>("window");
            // Unity's object truth test treats a missing or destroyed window as hidden.
            bool shopWindowVisible = shopWindow ? shopWindow.isVisible : false; // 判断商店是否显示
            bool battlePassVisible = XLuaAPI.XLuaUtil.GetWindowVisible("BattlePassPanel");
            
            switch (item.Type)
            {
                // Cassettes fly to the shop's cassette counter only when the shop is open and that
                // transform exists; otherwise they fly to the top bar.
                case ItemType.CAS:
                    template = casTemplate;
                    var  casSetTransform = XLuaAPI.XLuaUtil.GetShopCasset();
                    targetTrans = casSetTransform != null && shopWindowVisible ? casSetTransform : UITopBar.instance.casTarget;
                    // StartCoroutine runs SpawnV2 up to its first yield at once, so SpawnLogic
                    // uses the template assigned just above before any other call can change it.
                    StartCoroutine(SpawnV2(item, targetTrans.position, startpos, count,ManagerBase<PortraitUIMobileFlyingItemManager>.instance.cassette,null,onAfterInstantiate));
                    break;
                case ItemType.DIAMOND:
                    template = diamondTemplate;
                  
                    
                    // The shop takes priority over the battle pass when both are open. With
                    // neither open this is null, and the top bar target is used.
                    var diamondTransform = shopWindowVisible ?XLuaAPI.XLuaUtil.GetShopDiamond():battlePassVisible?XLuaAPI.XLuaUtil.GetBattlePassDiamond():null;
                    
                    targetTrans = diamondTransform != null ? diamondTransform : UITopBar.instance.diamondTarget;
                    
                    StartCoroutine(SpawnV2(item, targetTrans.position, startpos, count,
                        ManagerBase<PortraitUIMobileFlyingItemManager>.instance.diamondConfig, null, onAfterInstantiate));
                    break;
                case ItemType.ENERGY:
                    template = staminaTemplate;
                    targetTrans = UITopBar.instance.staminaTarget;
                    StartCoroutine(SpawnV2(item, targetTrans.position, startpos, count, ManagerBase<PortraitUIMobileFlyingItemManager>.instance.staminna,null,onAfterInstantiate));
                    break;
                case ItemType.EXP:
                    break;
                case ItemType.BATTLEPASS:
                    var level_map_page = ManagerBase<PortailtHallUIManager>.instance.GetWindow<PortrailUIMobileLevelMapPage>();
                    template = battlePassTemplate;
                    
                    // Falls back to the side bar's bag target when the level map's battle pass
                    // entry is missing or inactive.
                    targetTrans = level_map_page.mainBattlePass != null && level_map_page.mainBattlePass.activeInHierarchy ? level_map_page.mainBattlePass.transform : UISideBar.instance.bagTarget;

                    StartCoroutine(SpawnV2(item, targetTrans.position, startpos, count, ManagerBase<PortraitUIMobileFlyingItemManager>.instance.common,null,onAfterInstantiate));
                    break;
                default:
                    template = bagTemplate;
                    targetTrans = UISideBar.instance.bagTarget;
                    // Only this default case passes the item as data, so generic bag items get
                    // each node's UI refreshed with that item.
                    StartCoroutine(SpawnV2(item, targetTrans.position, startpos, count, ManagerBase<PortraitUIMobileFlyingItemManager>.instance.common, item, onAfterInstantiate));
                    break;
            }
        }

        /// <summary>
        /// Starts every node in the same frame and spawns only nodecount / 2 nodes. Each node gets
        /// its index and the total so PlayLogic can tell them apart. With the default config, a
        /// count of 5 gives 6 / 2 = 3 nodes.
        /// </summary>
        void SpawnLogic(Sprite sprite, PortraitUIMobileFlyingItem template, List<PortraitUIMobileFlyingItem> pool, Vector3 targetPos, Vector3 startPos, long count, ResourceItemFlyNumber flyNumber, QuaviNor.Table.Item dataItem = null, System.Action<PortraitUIMobileFlyingItem> onAfterInstantiate = null)
       {
            targetPos.z = 100;
            startPos.z = 100;
            int nodecount = Mathf.Clamp((int)(flyNumber.minCount + count / flyNumber.addOneCount), flyNumber.minCount, flyNumber.maxCount);
            int bothcount = nodecount / 2;

            for (int i = 0; i < bothcount; i++)
            {
                PortraitUIMobileFlyingItem node = null;
                node = pool.Find(x => !x.gameObject.activeInHierarchy);
                if (node == null)
                {
                    node = GameObject.Instantiate(template, ManagerBase<PortailtHallUIManager>.instance.fxPage);
                    pool.Add(node);
                }
                // The pool lookup tests activeInHierarchy, so a chosen node can already be active
                // itself under an inactive parent; SetActive is called only when the node itself
                // is off.
                if (node.gameObject.activeSelf == false)
                    node.gameObject.SetActive(true);

                if (dataItem != null)
                {
                    node.TryRefreshUI(dataItem);

                }

                // Runs after activation and the data refresh but before the flight starts, so
                // callers can adjust the node first.
                if (onAfterInstantiate != null)
                    onAfterInstantiate(node);

                node.PlayLogic(sprite, i, bothcount, targetPos, startPos);
            }
        }

      
        IEnumerator SpawnV2(Item item, Vector3 targetPos, Vector3 startPos, long count, ResourceItemFlyNumber flyNumber, Item itemData = null,Action<PortraitUIMobileFlyingItem> onAfterInstantiate = null)
        {

            targetPos.z = 100;
            startPos.z = 100;

            // Uses the item's sprite and the template field as the caller last set it.
            SpawnLogic(item.GetSprite(), template, allSpawned[item.Type], targetPos, startPos, count, flyNumber,itemData,onAfterInstantiate);
            
            // This single yield only makes the method a coroutine; all spawning has already
            // happened before it.
            yield return null;
        }
    }

}
