/*
 * Drives the resonance crystal screen from the player's save data: on each show it builds one
 * display per activation-level row (once), then refreshes the crystal level, four base artifact
 * displays, the summed level of unlocked heroes, slot bonus totals and the level-up panel. All
 * level-up features are gated on crystal level 70 or higher. The fill button picks void chunks
 * from the bag to cover the exp missing for the next level, sends them to the server and, on
 * success, stores the returned item counts and refreshes everything. The level-up button checks
 * exp and cassette cost before requesting an upgrade. Equip, remove and CD-skip sub-panels call
 * RefreshSlot after confirming, and OnAwake must run before OnStart because BindUI writes into
 * arrays OnAwake allocates.
 */
using QuaviNor;
using QuaviNor.InventoryPro;
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using GameManager = GameLogic.GameManager;
using HotfixProject.Table;
using ILRuntimeMain;
using purchase;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    /// <summary>
    /// Hosted by an ILRuntime component, so lifecycle steps arrive through the callbacks assigned
    /// in Init rather than through Unity messages on this class.
    /// </summary>
    class UIResonanceCrystalPanel : PanelBase
    {
        private const int oneSlotMaxVoidChunkNum = 999;

        /// <summary>
        /// Fixed at four entries; RefreshBaseArtifact fills at most this many, whatever the length
        /// of the saved base artifact list.
        /// </summary>
        UIResonanceCrystalBaseArtifactDisplay[] baseArtifactDisplay;

        /// <summary>
        /// Rebuilt by RefreshVoidArtifactAll from bag plus equipped artifacts, keeping only Default
        /// fodder type, then ordered by LevelDESC.
        /// </summary>
        List<VoidArtifactValue> voidArtifactAllList;
        TMPro.TextMeshProUGUI resonanceCrystalLevelText;
        TMPro.TextMeshProUGUI resonanceCrystalAddDmgText;
        TMPro.TextMeshProUGUI resonanceCrystalAddLifeText;
        TMPro.TextMeshProUGUI heroLevelSumText;

        GameObject resonanceCrystalTips;

        GameObject levelUpPanel;
        EnergyBar expBar;
        TMPro.TextMeshProUGUI expLabel;
        GameObject levelCassetteCostNumber;
        /// <summary>
        /// Five chunk slots matched by index to GameConfig.VoidChunk from index 0;
        /// levelUpSlotsZeroMask runs parallel and covers a slot whose owned count is zero.
        /// </summary>
        UIResonanceCrystalSlot[] levelUpSlots;
        GameObject[] levelUpSlotsZeroMask;
        Button fillBtn;
        Button levelUpBtn;
        GameObject levelUpHint;
        /// <summary>
        /// Refilled from the bag's artifact values by RefreshLevelUpSlots and OneClickFill.
        /// </summary>
        List<VoidArtifactValue> currentList;
        /// <summary>
        /// Running exp total of the chunks queued by AddVoidChunk2Slot; reset to 0 by
        /// RefreshLevelUpPanel, Clear and the start of each fill.
        /// </summary>
        long expAddedCount = 0;
        /// <summary>
        /// Chunk item ID to count, sent as the fill request; it must be emptied before each fill
        /// because AddVoidChunk2Slot uses Add, which throws on a repeated key.
        /// </summary>
        Dictionary<int, int> useChunks;

        /// <summary>
        /// Shown when no exp config row exists for the next level.
        /// </summary>
        GameObject maxRarityLevelNode;      //满级状态显示，临时做差异化处理
        List<UIResonanceCrystalDisplay> slots;
        /// <summary>
        /// Clones made by CreateSlots; a non-empty list is what tells CreateSlots the slots already
        /// exist.
        /// </summary>
        List<GameObject> slotsObj;
        GameObject slotPrefab;
        GameObject slotsRoot;

        GameObject effectVFObj;

        Button heroDetailBtn;
        Button quitBtn;

        /// <summary>
        /// Each sub-panel's afterConfirm is wired to RefreshSlot in BindUI so bonus totals and the
        /// level-up panel update after a confirm.
        /// </summary>
        UIResonanceCrystalCDSkipPanel cdSkipPanel;
        UIResonanceCrystalEquipPanel equipPanel;
        UIResonanceCrystalRemovePanel removePanel;

        /// <summary>
        /// True only when level is at least 70, a config row for level + 1 exists and stored exp
        /// has reached that row's Exp; e.g. row Exp 5000 with exp 5000 gives true, exp 4999 gives
        /// false. Save data is read fresh on every access.
        /// </summary>
        private bool CanLevelUp
        {
            get
            {
                PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
                if (IsLevelBreakLimit && ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1) != null
                    && saveData.resonanceCrystal.exp >= ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1).Exp)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Level 70 or higher unlocks the level-up panel, the fill button and the upgrade button;
        /// below it each of those paths shows an error or stays hidden.
        /// </summary>
        private bool IsLevelBreakLimit
        {
            get
            {
                PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
                return (saveData.resonanceCrystal.level >= 70);
            }
        }

        /// <summary>
        /// Registers OnAwake and OnStart with the owning component; OnAwake allocates the arrays
        /// and lists that OnStart's BindUI then fills.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnAwake;
            owner.StartCallback = OnStart;
        }

        protected void OnStart()
        {
            BindUI();
        }

        /// <summary>
        /// Allocation only; the four base displays are plain objects created here, while the slot
        /// arrays stay empty until BindUI looks up their components.
        /// </summary>
        protected void OnAwake()
        {
            baseArtifactDisplay = new UIResonanceCrystalBaseArtifactDisplay[4];
            baseArtifactDisplay[0] = new UIResonanceCrystalBaseArtifactDisplay();
            baseArtifactDisplay[1] = new UIResonanceCrystalBaseArtifactDisplay();
            baseArtifactDisplay[2] = new UIResonanceCrystalBaseArtifactDisplay();
            baseArtifactDisplay[3] = new UIResonanceCrystalBaseArtifactDisplay();
            levelUpSlots = new UIResonanceCrystalSlot[5];
            levelUpSlotsZeroMask = new GameObject[5];

            voidArtifactAllList = new List<VoidArtifactValue>();
            currentList = new List<VoidArtifactValue>();
            useChunks = new Dictionary<int, int>();

            slots = new List<UIResonanceCrystalDisplay>();
            slotsObj = new List<GameObject>();

        }

        /// <summary>
        /// Every reference is looked up by name through the owner's asset reference. Button
        /// listeners and afterConfirm handlers are added here, so a second call would register each
        /// handler again.
        /// </summary>
        void BindUI()
        {
            baseArtifactDisplay[0].BindUI(Owner.AssetReference.GetImage("BaseArtifactIcon_1"), Owner.AssetReference.GetTMP("BaseArtifactLevel_1"), Owner.AssetReference.GetGameObj("LongPressFunc_1").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>());
            baseArtifactDisplay[1].BindUI(Owner.AssetReference.GetImage("BaseArtifactIcon_2"), Owner.AssetReference.GetTMP("BaseArtifactLevel_2"), Owner.AssetReference.GetGameObj("LongPressFunc_2").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>());
            baseArtifactDisplay[2].BindUI(Owner.AssetReference.GetImage("BaseArtifactIcon_3"), Owner.AssetReference.GetTMP("BaseArtifactLevel_3"), Owner.AssetReference.GetGameObj("LongPressFunc_3").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>());
            baseArtifactDisplay[3].BindUI(Owner.AssetReference.GetImage("BaseArtifactIcon_4"), Owner.AssetReference.GetTMP("BaseArtifactLevel_4"), Owner.AssetReference.GetGameObj("LongPressFunc_4").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>());

            levelUpSlots[0] = Owner.assetReference.GetGameObj("LevelUpSlots_1").GetComponent<UIResonanceCrystalSlot>();
            levelUpSlots[1] = Owner.assetReference.GetGameObj("LevelUpSlots_2").GetComponent<UIResonanceCrystalSlot>();
            levelUpSlots[2] = Owner.assetReference.GetGameObj("LevelUpSlots_3").GetComponent<UIResonanceCrystalSlot>();
            levelUpSlots[3] = Owner.assetReference.GetGameObj("LevelUpSlots_4").GetComponent<UIResonanceCrystalSlot>();
            levelUpSlots[4] = Owner.assetReference.GetGameObj("LevelUpSlots_5").GetComponent<UIResonanceCrystalSlot>();
            levelUpSlotsZeroMask[0] = Owner.AssetReference.GetGameObj("LevelUpSlotsZeroMask_1");
            levelUpSlotsZeroMask[1] = Owner.AssetReference.GetGameObj("LevelUpSlotsZeroMask_2");
            levelUpSlotsZeroMask[2] = Owner.AssetReference.GetGameObj("LevelUpSlotsZeroMask_3");
            levelUpSlotsZeroMask[3] = Owner.AssetReference.GetGameObj("LevelUpSlotsZeroMask_4");
            levelUpSlotsZeroMask[4] = Owner.AssetReference.GetGameObj("LevelUpSlotsZeroMask_5");
            slotPrefab = Owner.AssetReference.GetGameObj("SlotPrefab");
            slotsRoot = Owner.AssetReference.GetGameObj("SlotsRoot");
            maxRarityLevelNode = Owner.AssetReference.GetGameObj("MaxRarityLevelNode");
            levelUpPanel = Owner.AssetReference.GetGameObj("LevelUpPanel");
            effectVFObj = Owner.AssetReference.GetGameObj("EffectVFObj");
            levelUpHint = Owner.AssetReference.GetGameObj("LevelUpHint");


            resonanceCrystalTips = Owner.AssetReference.GetGameObj("ResonanceCrystalTips");
            resonanceCrystalLevelText = Owner.AssetReference.GetTMP("ResonanceCrystalLevel");
            resonanceCrystalAddDmgText = Owner.AssetReference.GetTMP("ResonanceCrystalAddDmgText");
            resonanceCrystalAddLifeText = Owner.AssetReference.GetTMP("ResonanceCrystalAddLifeText");
            heroLevelSumText = Owner.AssetReference.GetTMP("HeroLevelSumText");
            expLabel = Owner.AssetReference.GetTMP("ExpLabel");

            heroDetailBtn = Owner.AssetReference.GetButton("HeroDetailBtn");
            heroDetailBtn.onClick.AddListener(ShowHeroDetail);
            quitBtn = Owner.AssetReference.GetButton("QuitBtn");
            quitBtn.onClick.AddListener(OnClickQuit);
            fillBtn = Owner.AssetReference.GetButton("FillBtn");
            fillBtn.onClick.AddListener(OneClickFill);
            levelUpBtn = Owner.AssetReference.GetButton("LevelUpBtn");
            levelUpBtn.onClick.AddListener(OnClickLevelUpBtn);

            cdSkipPanel = Owner.AssetReference.GetGameObj("CdSkipPanel").GetComponent<UIResonanceCrystalCDSkipPanel>();
            equipPanel = Owner.AssetReference.GetGameObj("EquipPanel").GetComponent<UIResonanceCrystalEquipPanel>();
            removePanel = Owner.AssetReference.GetGameObj("RemovePanel").GetComponent<UIResonanceCrystalRemovePanel>();
            // Subscribed with +=, so RefreshSlot runs after any of the three sub-panels confirms.
            equipPanel.afterConfirm += RefreshSlot;
            cdSkipPanel.afterConfirm += RefreshSlot;
            removePanel.afterConfirm += RefreshSlot;
            expBar = Owner.AssetReference.GetGameObj("ExpBar").GetComponent<EnergyBar>();
            // Also looked up again in RefreshLevelUpPanel when this field is null.
            levelCassetteCostNumber = Owner.AssetReference.GetGameObj("LevelCassetteCostUniNumber");
        }

        /// <summary>
        /// Clones the slot prefab once per activation-level row; with three rows it makes three
        /// displays refreshed for slot IDs 1, 2 and 3.
        /// </summary>
        void CreateSlots()
        {
            // Guard so reopening the window reuses existing displays instead of adding another
            // set.
            if (slotsObj.Count > 0)
                return;

            // One display slot per activation level row, numbered from 1; RefreshUI(slotID) shows
            // each display for its slot.
            int slotCount = ResonanceActivationLevelManager.Instance.GetAllItem().Count;
            for (int i = 0; i < slotCount; i++)
            {
                GameObject slot = new GameObject();
                slot = UnityEngine.Object.Instantiate(slotPrefab, slotsRoot.transform);
                slotsObj.Add(slot);
                // BindUI is invoked by name before RefreshUI so the display has its references
                // when it first draws.
                slot.GetComponent<ILRuntimeComponent>().InvokeMethod("BindUI");
                slot.GetComponent<ILRuntimeComponent>().InvokeMethod("RefreshUI", i + 1);
            }

            // Only the template under slotsRoot is hidden here; clones already made are separate
            // objects and are not changed.
            slotPrefab.SetActive(false);
        }

        /// <summary>
        /// Each show hides the upgrade effect left from earlier, builds the slots on the first
        /// show, then does a full refresh.
        /// </summary>
        protected override void OnWindowShow()
        {
            effectVFObj.SetActive(false);
            CreateSlots();
            RefreshUI();

            // A local int flag set to 1 after the first show, so the tips open only the first time
            // on this device's local data.
            if (MethodExtensionGlobal.LocalDataGetInt("ResonanceCrystal_FirstTime_Open", 0) == 0)
            {
                resonanceCrystalTips.SetActive(true);
                MethodExtensionGlobal.LocalDataSetInt("ResonanceCrystal_FirstTime_Open", 1);
            }
        }

        /// <summary>
        /// 刷新主页
        /// </summary>
        public void RefreshUI()
        {
            // The list must be rebuilt before sorting; RefreshSlot runs last because it also
            // refreshes the level-up panel and resets pending fill state.
            RefreshVoidArtifactAll();
            SortVoidArtifactAll();
            RefreshBaseArtifact();
            RefreshHeroLevelSum();
            RefreshSlot();          //刷新唤起槽位信息
        }

        /// <summary>
        /// 刷新唤起槽位信息
        /// </summary>
        public void RefreshSlot()
        {
            // Each display refreshes itself from its own data; the totals below are computed here
            // from the save data.
            for (int i = 0; i < slotsObj.Count; i++)
            {
                slotsObj[i].GetComponent<UIResonanceCrystalDisplay>().RefreshUI();
            }

            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            int addLife = 0;
            int addDmg = 0;
            // Slots are indexed by 1 through Count, matching the 1-based slot IDs given to the
            // displays in CreateSlots.
            if (saveData.resonanceCrystal.slots != null)
                for (int i = 1; i <= saveData.resonanceCrystal.slots.Count; i++)
                {
                    int att = 0;
                    int aspd = 0;
                    // A slot with no artifact (ID 0 or below) or marked invalid adds nothing,
                    // since att and aspd stay 0; e.g. valid slots giving 100/5 and 50/3 sum to 150
                    // and 8.
                    if (saveData.resonanceCrystal.slots[i].voidArtifactId > 0 && !saveData.resonanceCrystal.slots[i].invalid)
                        MethodExtensionGlobal.GetResonanceCrystalAtt(MethodExtensionGlobal.GetVoidArtifactValueByID(saveData.resonanceCrystal.slots[i].voidArtifactId), out att, out aspd);
                    addLife += att;
                    addDmg += aspd;
                }
            resonanceCrystalAddDmgText.text = MethodExtensionGlobal.ToCurrencyFormat(addLife, NumberFormatType.Abbreviation);
            resonanceCrystalAddLifeText.text = MethodExtensionGlobal.ToCurrencyFormat(addDmg, NumberFormatType.Abbreviation);

            // Called last so the level-up panel reflects the same save data and its fill state is
            // reset.
            RefreshLevelUpPanel();
        }

        /// <summary>
        /// 升级面板
        /// </summary>
        public void RefreshLevelUpPanel()
        {
            // The whole panel is hidden below level 70, and the hint appears only when exp already
            // covers the next level.
            levelUpPanel.SetActive(IsLevelBreakLimit);
            levelUpHint.SetActive(CanLevelUp);

            if (IsLevelBreakLimit)
            {
                // Recovers the reference if it was lost after BindUI.
                if (levelCassetteCostNumber == null)
                {
                    levelCassetteCostNumber = Owner.AssetReference.GetGameObj("LevelCassetteCostUniNumber");
                }

                var saveData = ILRuntimeUtil.GetSaveData();
                RefreshLevelUpSlots();
                var resonanceCrystalExpConfig = ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1);
                // The cassette cost shows the next row's Tape only when an upgrade is possible
                // right now; otherwise it shows 0.
                if (CanLevelUp && resonanceCrystalExpConfig != null)
                    levelCassetteCostNumber.GetComponent<PortraitUIMobileWeaponUpgradeAsset>().RefreshUI(100001, resonanceCrystalExpConfig.Tape);
                else
                    levelCassetteCostNumber.GetComponent<PortraitUIMobileWeaponUpgradeAsset>().RefreshUI(100001, 0);

                // With no next row the bar gets 999999 for both max and current so it reads as
                // full, and the label below shows MAX.
                expBar.SetValueMax(resonanceCrystalExpConfig != null ? resonanceCrystalExpConfig.Exp : 999999);
                expBar.SetValueCurrent(resonanceCrystalExpConfig != null ? saveData.resonanceCrystal.exp : 999999);

                expLabel.text = resonanceCrystalExpConfig != null ? string.Format("{0}/{1}", saveData.resonanceCrystal.exp, resonanceCrystalExpConfig.Exp) : "MAX";

                // Max level means there is no exp config row for level + 1.
                bool isMaxLevel = ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1) == null && ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1) == null;
                maxRarityLevelNode.SetActive(isMaxLevel);
                levelUpBtn.gameObject.SetActive(!isMaxLevel);
                fillBtn.gameObject.SetActive(true);
            }

            // Runs whether or not the panel is shown, so any chunks chosen by an earlier fill are
            // discarded on each refresh.
            expAddedCount = 0;
            useChunks.Clear();
        }

        /// <summary>
        /// 刷新已有的空洞
        /// </summary>
        public void RefreshVoidArtifactAll()
        {
            // Bag and equipped artifacts are merged into one list, and only those whose artifact
            // data has the Default fodder type are kept.
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            List<VoidArtifactValue> tmpList = new List<VoidArtifactValue>();
            voidArtifactAllList.Clear();
            tmpList.AddRange(saveData.voidArtifactInBag.Values);
            tmpList.AddRange(saveData.voidArtifactOnBody.Values);
            for (int i = 0; i < tmpList.Count; i++)
            {
                Item item = ItemManager.Instance.GetItem(tmpList[i].itemID);
                if (VoidArtifactDatabase.Instance.Get(item.TargetID).fodderType == VAFodderType.Default)
                {
                    voidArtifactAllList.Add(tmpList[i]);
                }
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public void SortVoidArtifactAll()
        {
            voidArtifactAllList.Sort(LevelDESC);
        }

        /// <summary>
        /// 排序规则
        /// </summary>
        int LevelDESC(VoidArtifactValue left, VoidArtifactValue right)
        {
            // Builds a weighted key per side and returns right minus left, so a higher key sorts
            // first: fodder type (weight 1000000), level (100000), rarity (10000), startNum (1000)
            // and the last two digits of the item ID. E.g. same other fields with left level 3 and
            // right level 5 gives 200000, putting level 5 first. The list is filtered to one
            // fodder type, so that term is always 0 here.
            VoidArtifactData leftData = left.GetArtifactData();
            VoidArtifactData rightData = right.GetArtifactData();
            return (-(int)rightData.fodderType) * 1000000 + left.startNum * 1000 + (int)rightData.rarity * 10000 + right.level * 100000 + right.itemID % 100
                - ((-(int)leftData.fodderType) * 1000000 + right.startNum * 1000 + (int)leftData.rarity * 10000 + left.level * 100000 + left.itemID % 100);
        }

        /// <summary>
        /// 刷新已装备的基础空洞
        /// </summary>
        public void RefreshBaseArtifact()
        {
            // Shows up to min(saved count, 4) base artifacts; displays past the saved count keep
            // whatever they showed before. The level text is set inside the loop, so it is only
            // written when at least one base artifact ID exists.
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            List<int> baseVADatasInBag = saveData.resonanceCrystal.baseVoidArtifactId;
            for (int i = 0; i < Math.Min(baseVADatasInBag.Count, baseArtifactDisplay.Length); i++)
            {
                baseArtifactDisplay[i].RefreshUI(baseVADatasInBag[i].GetVoidArtifactValueByID());
                resonanceCrystalLevelText.text = saveData.resonanceCrystal.level.ToString();
            }
        }

        /// <summary>
        /// 刷新已解锁英雄的总等级
        /// </summary>
        public void RefreshHeroLevelSum()
        {
            // Sums saved levels over the unlocked hero indexes; e.g. unlocked heroes at levels 10
            // and 15 give 25, inserted into the localized format string.
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            List<int> unlockHeroIndex = saveData.unlockHeroIndex;
            int heroLevel = 0;
            for (int i = 0; i < unlockHeroIndex.Count; i++)
            {
                LevelInfo info = saveData.heroLevel[unlockHeroIndex[i]];
                heroLevel += info.level;
            }
            heroLevelSumText.text = string.Format(I2.Loc.LocalizationManager.GetTranslation("Resonance_Crystal_Hero_Level_Sum"), heroLevel);
        }

        /// <summary>
        /// 查看本质英雄等级
        /// </summary>
        public void ShowHeroDetail()
        {
            // Opens the hero detail panel by its registered name.
            ILRuntimeUtil.OpenPanel("ResonanceCrystal_detail_panel");
        }

        /// <summary>
        /// 一键填充
        /// </summary>
        public void OneClickFill()
        {
            // Checks run in order: below level 70, exp already enough to upgrade (the player must
            // upgrade first), then no next level; each failure shows a dialog and plays the error
            // sound.
            if (!IsLevelBreakLimit)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, I2.Loc.LocalizationManager.GetTranslation("ResonanceCrystal_Error_Level_Not_Enough"));
                RefreshUI();
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }

            if (CanLevelUp)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, I2.Loc.LocalizationManager.GetTranslation("ResonanceCrystal_Error_Exp_Full"));
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            bool isMaxLevel = ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1) == null && ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1) == null;
            if (isMaxLevel)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, I2.Loc.LocalizationManager.GetTranslation("ResonanceCrystal_Error_Level_Max"));
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }

            // Pending state is reset so this fill starts from nothing and AddVoidChunk2Slot never
            // meets a key from an earlier fill.
            useChunks.Clear();
            expAddedCount = 0;
            currentList.Clear();
            currentList.AddRange(saveData.voidArtifactInBag.Values);
            // Owned count per chunk ID, only for chunks with a positive count.
            Dictionary<int, int> itemCount = new Dictionary<int, int>();  //临时扣除的装备
            for (int i = 0; i < GameConfig.VoidChunk.Length; i++)
            {
                int v = GameConfig.VoidChunk[i];
                int n = saveData.GetItemNum(v).ToInt();
                if (n > 0)
                {
                    itemCount.Add(v, n);
                }
            }

            ResonanceCrystalExpConfig expConfig = ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1);
            if (expConfig != null)
            {
                // Exp still missing to reach the next level; each chunk's TargetID is its exp per
                // item and must be nonzero for the division below.
                long needExp = expConfig.Exp - saveData.resonanceCrystal.exp;
                int slotLength = levelUpSlots.Length;
                Dictionary<int, int> needUseItems = new Dictionary<int, int>();
                long useExp = 0;
                // Walks from the last chunk ID down, covering at most the last slotLength IDs, and
                // sums the exp of every owned chunk into useExp.
                for (int i = GameConfig.VoidChunk.Length - 1; i >= Mathf.Max(GameConfig.VoidChunk.Length - slotLength, 0); i--)
                {
                    int chunkId = GameConfig.VoidChunk[i];
                    Item item = ItemManager.Instance.GetItem(chunkId);
                    if (item != null)
                    {
                        if (itemCount.TryGetValue(chunkId, out int currentNum))
                        {
                            long currentExp = currentNum * item.TargetID;
                            useExp += currentExp;
                            itemCount[chunkId] = 0;
                        }
                    }
                }
                // Second pass, highest chunk first: useExp is reduced by the current chunk's
                // total, so inside the branch it holds only the exp of the lower chunks still to
                // come.
                for (int i = GameConfig.VoidChunk.Length - 1; i >= Mathf.Max(GameConfig.VoidChunk.Length - slotLength, 0); i--)
                {
                    int chunkId = GameConfig.VoidChunk[i];
                    Item item = ItemManager.Instance.GetItem(chunkId);
                    if (item != null)
                    {
                        int num = saveData.GetItemNum(chunkId).ToInt();
                        long itemExp = num * item.TargetID;
                        int perExp = item.TargetID;
                        int itemUseCount = 0;
                        // This chunk alone covers the need: take floor(need / per) items, plus one
                        // more when the lower chunks cannot supply the remainder. E.g. need 250,
                        // per 100, own 3, lower chunks worth 100: 2 items, remainder 50 is
                        // covered, need drops to 50; then per 10, own 10 gives 5 items.
                        if (itemExp >= needExp)
                        {
                            itemUseCount = (int)(needExp / perExp);
                            int count = (int)(needExp % perExp);
                            useExp -= perExp * num;
                            if (useExp < count)
                            {
                                itemUseCount++;
                            }
                            needExp -= perExp * itemUseCount; //最后一个减

                        }
                        else
                        {
                            // This chunk cannot cover the need, so every owned item is taken and
                            // both need and the remaining lower exp drop by its total.
                            itemUseCount = num;
                            needExp -= itemExp;
                            useExp -= itemExp;

                        }
                        // Chunks with a count of 0, such as those reached after need hits 0, are
                        // not recorded.
                        if (itemUseCount > 0)
                            needUseItems.Add(chunkId, itemUseCount);
                    }
                }

                if (needUseItems != null && needUseItems.Count > 0)
                {
                    foreach (var items in needUseItems)
                    {
                        if (items.Value > 0)
                            AddVoidChunk2Slot(items.Key, items.Value);
                    }
                }
            }




            // Nothing was selected, so only the error sound plays and no request is sent.
            if (useChunks.Count == 0)
            {
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }
            foreach (var i in useChunks)
            {
                Debug.Log("ID: " + i.Key + " value: " + i.Value);
            }
            // On success the returned item counts overwrite the saved ones and the full refresh
            // redraws slots and resets fill state; on failure only the error sound and a log
            // follow.
            HotfixNetWorkManager.ResonanceCrystalAddExpAsync(new PlayerRequestResonanceCrystalAddExp
            {
                items = useChunks
            }, (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    PlayerSaveData saveD = ILRuntimeUtil.GetSaveData();
                    saveD.SaveAllItemValue(reply.leftItems);
                    RefreshUI();
                    FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.resonanceCrystalFullEnergy);
                }
                else
                {
                    FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                    Debug.Log("失败！服务器通信，注入能量，刷新谐振数据");
                }

            });

        }

        /// <summary>
        /// Adds count times the item's TargetID to expAddedCount and records the count; an unknown
        /// item ID is skipped, and each ID can be added only once per fill.
        /// </summary>
        private void AddVoidChunk2Slot(int itemID, int count)
        {
            Item item = ItemManager.Instance.GetItem(itemID);
            if (item != null)
            {
                long addExp = item.TargetID * count;
                expAddedCount += addExp;

                useChunks.Add(itemID, count);
            }

        }

        /// <summary>
        /// 刷新空洞升级槽
        /// </summary>
        private void RefreshLevelUpSlots()
        {
            // Shows the owned count for the first min(chunk ID count, 5) chunk IDs; a slot is
            // drawn only when it exists and the item is found, with its mask on when the count is
            // 0 or less.
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            currentList.Clear();
            currentList.AddRange(saveData.voidArtifactInBag.Values);
            for (int i = 0; i < Mathf.Min(GameConfig.VoidChunk.Length, levelUpSlots.Length); i++)
            {
                Item item = ItemManager.Instance.GetItem(GameConfig.VoidChunk[i]);
                int itemCount = saveData.GetItemNum(GameConfig.VoidChunk[i]).ToInt();
                if (levelUpSlots[i] != null && item != null) //表格有几项在此基础值长度额外增加的UI
                {
                    levelUpSlots[i].RefreshUI(item, itemCount);
                    levelUpSlotsZeroMask[i].SetActive(itemCount <= 0); //归零后Mask显示
                }
            }
        }

        /// <summary>
        /// Resets the exp total, shows every level-up slot as Empty and sets the cassette cost
        /// display to 0.
        /// </summary>
        private void Clear()
        {
            expAddedCount = 0;
            for (int i = 0; i < levelUpSlots.Length; i++)
            {
                levelUpSlots[i].Show(ResonanceCrystalSlotState.Empty);
            }

            levelCassetteCostNumber.GetComponent<PortraitUIMobileWeaponUpgradeAsset>().RefreshUI(100001, 0);
        }

        /// <summary>
        /// 升级按钮
        /// </summary>
        private void OnClickLevelUpBtn()
        {
            // Checks run in order: below level 70 (with a full refresh), exp short of the next
            // level, then not enough cassettes for the next row's Tape.
            if (!IsLevelBreakLimit)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, I2.Loc.LocalizationManager.GetTranslation("ResonanceCrystal_Error_Level_Not_Enough"));
                RefreshUI();
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }

            if (!CanLevelUp)
            {
                UIManager.Instance.confirmationDialog.ShowDialog(null, null, I2.Loc.LocalizationManager.GetTranslation("ResonanceCrystal_Error_Exp_Not_Enough"));
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }


            PlayerSaveData saveData = GameManager.Instance.savedData;
            ResonanceCrystalExpConfig expConfig = ResonanceCrystalExpConfigManager.Instance.GetItem(saveData.resonanceCrystal.level + 1);
            if (expConfig != null && expConfig.Tape > saveData.cassette.Value)
            {
                UIManager.Instance.commonHint.ShowErrorHint(I2.Loc.LocalizationManager.GetTranslation("NoticeError_No_EnoughCassette"));
                FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                return;
            }
            // The request carries no fields. On success saved items are updated, the UI refreshes
            // and the effect is turned off then on so it is re-enabled even if it was already
            // active.
            HotfixNetWorkManager.ResonanceCrystalUpgradeAsync(new PlayerRequestResonanceCrystalUpgrade
            {
            },
            (header, reply) =>
            {
                if (header.Errno == 0)
                {
                    PlayerSaveData saveD = ILRuntimeUtil.GetSaveData();
                    saveD.SaveAllItemValue(reply.leftItems);
                    RefreshUI();
                    effectVFObj.SetActive(false);
                    effectVFObj.SetActive(true);
                    FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.resonanceCrystalLevelUp);
                }
                else
                {
                    FmodPlayer.PlayEventOneShot(Vector3.zero, QuaviNorConfig.Instance.commonErrorSfx);
                    Debug.Log("失败！服务器通信，确认升级等级，刷新谐振数据");
                }

            });
        }

        /// <summary>
        /// Closing goes through the UI manager's back handling rather than hiding this panel
        /// directly.
        /// </summary>
        public void OnClickQuit()
        {
            UIManager.Instance.OnWindowBackBtnClick();
        }
    }
}
