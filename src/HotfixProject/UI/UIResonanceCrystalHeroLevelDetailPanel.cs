/*
 * Shows the combined level of all unlocked heroes and one detail slot per hero, ordered by each
 * hero's display order. Init hooks the owner's awake and start callbacks. Awake allocates the slot
 * map; start binds named assets and creates the slots. Every time the window is shown, the sum
 * text and slots are refreshed. Slot objects are keyed by hero index, so later refreshes reuse
 * them instead of cloning again. Each slot is filled by calling its script's "RefreshUI" by name
 * with the hero index.
 */
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;
using purchase;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace HotfixProject.UI
{
    internal class UIResonanceCrystalHeroLevelDetailPanel : PanelBase
    {
        // ----UI-ASSETS---- start
        private TextMeshProUGUI heroLevelSumText;
        private List<UIResonanceCrystalHeroLevelDetailDisplay> slots;
        /// <summary>
        /// Maps hero index to its instantiated slot. It must be allocated in OnAwake before
        /// CreateSlots or RefreshSlot write to it.
        /// </summary>
        private Dictionary<int, GameObject> slotsObj;

        // prefab
        private GameObject slotPrefab;
        private GameObject slotsRoot;

        // ----UI-ASSETS---- end
        UnityEngine.UI.Button jump2AgentDetailBtn;
        UnityEngine.UI.Button quitBtn;

        /// <summary>
        /// Nothing else here triggers OnAwake or OnStart. Registering them is what runs the panel's
        /// setup.
        /// </summary>
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnAwake;
            owner.StartCallback = OnStart;
        }

        protected void OnStart()
        {
            // Must run first, because CreateSlots clones slotPrefab under slotsRoot, which are
            // only assigned here.
            BindUI();
            CreateSlots();
        }

        protected void OnAwake()
        {
            slots = new List<UIResonanceCrystalHeroLevelDetailDisplay>();
            slotsObj = new Dictionary<int, GameObject>();
        }

        private void BindUI()
        {
            slotPrefab = Owner.AssetReference.GetGameObj("HeroLevelInfoPrefab");
            slotsRoot = Owner.AssetReference.GetGameObj("HeroLevelInfoRoot");

            heroLevelSumText = Owner.AssetReference.GetTMP("HeroLevelSumText");
            jump2AgentDetailBtn = Owner.AssetReference.GetButton("Jump2AgentDetailButton");
            jump2AgentDetailBtn.onClick.AddListener(Jump2AgentDetailPanel);

            quitBtn = Owner.AssetReference.GetButton("QuitButtn");
            quitBtn.onClick.AddListener(OnClickQuit);
        }

        private void CreateSlots()
        {
            PlayerSaveData saveData = ILRuntimeMain.ILRuntimeUtil.GetSaveData();
            int maxHeroCount = GameManager.MAX_HERO_COUNT;
            List<PrefabDataPlayer> playerDatas = new List<PrefabDataPlayer>();
            for (int i = 0; i < maxHeroCount; i++) playerDatas.Add(PrefabDataPlayer.GetPlayerData(i));
            // The subtraction comparer sorts ascending. For orders 3 and 1 it returns 2, so the
            // hero with order 1 is placed first. Its clone is also created first under slotsRoot.
            playerDatas.Sort((PrefabDataPlayer x, PrefabDataPlayer y) => { return x.heroDisplayOrder - y.heroDisplayOrder; });

            for (int i = 0; i < maxHeroCount; i++)
            {
                int heroIndex = playerDatas[i].heroIndex;

                GameObject slotObj = GameObject.Instantiate(slotPrefab, slotsRoot.transform);
                // Dictionary.Add throws if two entries share a hero index.
                slotsObj.Add(heroIndex, slotObj);

                // 在这里初始化singleslot
                ILRuntimeUtil.InvokeMethod(slotObj.GetComponent<ILRuntimeMain.ILRuntimeComponent>(), "RefreshUI", heroIndex);
            }

            // The template is disabled only after every clone exists, since a clone copies its
            // source's active state when instantiated.
            slotPrefab.SetActive(false);
        }


        protected override void OnWindowShow()
        {
            RefreshUI();
        }

        public void RefreshUI()
        {
            RefreshHeroLevelSum();
            RefreshSlot();
        }

        public void RefreshSlot()
        {
            PlayerSaveData saveData = ILRuntimeMain.ILRuntimeUtil.GetSaveData();
            int maxHeroCount = GameManager.MAX_HERO_COUNT;
            List<PrefabDataPlayer> playerDatas = new List<PrefabDataPlayer>();
            for (int i = 0; i < maxHeroCount; i++) playerDatas.Add(PrefabDataPlayer.GetPlayerData(i));
            playerDatas.Sort((PrefabDataPlayer x, PrefabDataPlayer y) => { return x.heroDisplayOrder - y.heroDisplayOrder; });

            for (int i = 0; i < maxHeroCount; i++)
            {
                int heroIndex = playerDatas[i].heroIndex;

                // Mapped slots are refreshed in place. An unmapped hero index gets a new clone
                // appended after the existing children.
                if (slotsObj.ContainsKey(heroIndex))
                    ILRuntimeUtil.InvokeMethod(slotsObj[heroIndex].GetComponent<ILRuntimeMain.ILRuntimeComponent>(), "RefreshUI", heroIndex);
                else
                {
                    GameObject slotObj = GameObject.Instantiate(slotPrefab, slotsRoot.transform);
                    slotsObj.Add(heroIndex, slotObj);
                    ILRuntimeUtil.InvokeMethod(slotObj.GetComponent<ILRuntimeMain.ILRuntimeComponent>(), "RefreshUI", heroIndex);
                }

            }
        }

        public void RefreshHeroLevelSum()
        {
            PlayerSaveData saveData = ILRuntimeMain.ILRuntimeUtil.GetSaveData();
            List<int> unlockHeroIndex = saveData.unlockHeroIndex;
            int levelSum = 0;
            // Only unlocked heroes are summed, and heroLevel is read by hero index. Unlocked [0,
            // 2] with levels 5 and 7 gives 12; an empty list gives 0.
            for (int i = 0; i < unlockHeroIndex.Count; i++)
            {
                LevelInfo heroLevelInfo = saveData.heroLevel[unlockHeroIndex[i]];
                levelSum += heroLevelInfo.level;
            }
            // The translated text is a format pattern that receives levelSum as its first
            // argument.
            heroLevelSumText.text = string.Format(I2.Loc.LocalizationManager.GetTranslation("Resonance_Crystal_Hero_Level_Sum"), levelSum);
        }


        public void Jump2AgentDetailPanel()
        {
            // Closes this window through the back-button path before opening the agent detail
            // page.
            UIManager.Instance.OnWindowBackBtnClick();
            UIMobileMissionSlot.JumpPageLogic(QuaviNor.Table.JumpPage.AGENT_DETAIL, 0, 1);
        }

        public void OnClickQuit()
        {
            UIManager.Instance.OnWindowBackBtnClick();
        }
    }
}
