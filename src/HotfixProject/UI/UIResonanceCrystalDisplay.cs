/*
 * Shows one resonance crystal slot on a paged screen and reads the player's save data on every
 * refresh. RefreshUI(slotID) stores the slot and runs the parameterless RefreshUI. That method
 * puts the slot into one of four states: Lock, Artifact, CD or Empty. It passes the state to the
 * slot widget and switches on the matching child objects. For the Artifact state it looks the
 * artifact up by id, first among on-body artifacts and then in the bag, and the last overload
 * writes its life and attack bonuses. The three buttons open the skip, equip and remove panels for
 * the stored slotID.
 */
using System.Collections.Generic;
using I2.Loc;
using EvdeRex.Phobos;
using ILRuntimeMain;
using GameLogic;
using TMPro;
using purchase;
using UnityEngine;
using UnityEngine.UI;
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using HotfixProject.Component;
using HotfixProject.Table;

namespace HotfixProject.UI
{
    /// <summary>
    /// 翻页界面的谐振水晶核心显示
    /// </summary>
    internal class UIResonanceCrystalDisplay : ComponentBase
    {
        #region Fields

        /// <summary>
        /// State chosen by the last parameterless RefreshUI; it decides which child objects are
        /// active.
        /// </summary>
        private ResonanceCrystalSlotState slotState;
        /// <summary>
        /// Artifact last drawn by the VoidArtifactValue overload of RefreshUI.
        /// </summary>
        private VoidArtifactValue artifact;
        /// <summary>
        /// Key into resonanceCrystal.slots and into the activation level table; every RefreshUI
        /// overload overwrites it, and the panel buttons pass it on.
        /// </summary>
        private int slotID;

      private UIResonanceCrystalCDSkipPanel cdSkipPanel;
      private UIResonanceCrystalEquipPanel equipPanel;
      private UIResonanceCrystalRemovePanel removePanel;

        private GameObject lockGameObj;
        private GameObject emptyGameObj;
        private GameObject artifactGameObj;
        private GameObject inActiveGameObj;

        private TextMeshProUGUI cdTimeText;
        private TextMeshProUGUI numLifeText;
        private TextMeshProUGUI numAttText;
        private TextMeshProUGUI unlockLevelText;
        private TextMeshProUGUI unlockLevelDescText;

        private Button emptyBtn;
        private Button cdBtn;
        private Button removeBtn;

        private UIResonanceCrystalSlot slot;

        private PortraitUIMobileUnitDisplayLongPressFunc longPressFunc;

        #endregion

        #region Methods

        /// <summary>
        /// Only registers the lifecycle callbacks; the UI fields are filled in OnStart, so
        /// RefreshUI needs OnStart to have run first.
        /// </summary>
        public override void Init(ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = this.OnAwake;
            owner.StartCallback = this.OnStart;
        }

        /// <summary>
        /// OnAwake
        /// </summary>
        protected void OnAwake()
        {
        }

        protected void OnStart()
        {
            BindUI();
        }

        private void BindUI()
        {
            lockGameObj = Owner.AssetReference.GetGameObj("LockGameObj");
            emptyGameObj = Owner.AssetReference.GetGameObj("EmptyGameObj");
            artifactGameObj = Owner.AssetReference.GetGameObj("ArtifactGameObj");
            inActiveGameObj = Owner.AssetReference.GetGameObj("InActiveGameObj");

            cdTimeText = Owner.AssetReference.GetTMP("CDTimeText");
            numLifeText = Owner.AssetReference.GetTMP("Num_Life");
            numAttText = Owner.AssetReference.GetTMP("Num_Att");
            unlockLevelText = Owner.AssetReference.GetTMP("UnlockLevelText");
            unlockLevelDescText = Owner.AssetReference.GetTMP("UnlockLevelDescText");

            emptyBtn = Owner.AssetReference.GetButton("EmptyBtn");
            cdBtn = Owner.AssetReference.GetButton("CDBtn");
            removeBtn = Owner.AssetReference.GetButton("RemoveBtn");

            // BindUI runs only from OnStart, so each listener is added once.
            emptyBtn.onClick.AddListener(ShowEquipPanel);
            cdBtn.onClick.AddListener(ShowSkipPanel);
            removeBtn.onClick.AddListener(ShowRemovePanel);

            slot = Owner.AssetReference.GetGameObj("CoreSlot").GetComponent<UIResonanceCrystalSlot>();
            cdSkipPanel = Owner.AssetReference.GetGameObj("CdSkipPanel").GetComponent<UIResonanceCrystalCDSkipPanel>();
            equipPanel = Owner.AssetReference.GetGameObj("EquipPanel").GetComponent<UIResonanceCrystalEquipPanel>();
            removePanel = Owner.AssetReference.GetGameObj("RemovePanel").GetComponent<UIResonanceCrystalRemovePanel>();


            // Cached here; the id overload of RefreshUI fetches it again if it is still null.
            longPressFunc=Owner.AssetReference.GetGameObj("LongPressFunc").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>();
        }

        /// <summary>
        /// Entry point for a new slot: it remembers the id and rebuilds the display from save data.
        /// </summary>
        public void RefreshUI(int slotID)
        {
            this.slotID = slotID;
            RefreshUI();
        }
        
        /// <summary>
        /// Tests the states in order: Lock, then Artifact, then CD, then Empty. Example: a valid
        /// slot with voidArtifactId 0 and a cooldown ending 30 seconds after the current server
        /// time becomes CD. Once that time passes, the same data gives Empty.
        /// </summary>
        public void RefreshUI()
        {
            PlayerSaveData _saveData = ILRuntimeUtil.GetSaveData();
            Dictionary<int, ResonanceCrystalSlot> _slots = _saveData.resonanceCrystal.slots;

            // Lock applies when there is no slots dictionary, when there is no entry for this
            // slot, or when the entry is invalid with no artifact id above zero. The null and key
            // checks come first, so the indexer is only reached when the entry exists.
            if(!(_slots!=null&&_slots.ContainsKey(slotID))|| (_slots[slotID].invalid && !(_slots[slotID].voidArtifactId >0)))//判断谐振水晶数据没有关于这个槽位的信息，或者为空
            {
                slotState = ResonanceCrystalSlotState.Lock;
                // The unlock requirement comes from the activation level table, keyed by the same
                // slot id, and fills both localized strings.
                int unlockTotalLevel = ResonanceActivationLevelManager.Instance.GetItem(slotID).TotalLevel;
                unlockLevelText.text = string.Format(LocalizationManager.GetTranslation("ResonanceCrystal_Unlock_Level"), unlockTotalLevel);
                unlockLevelDescText.text = string.Format(LocalizationManager.GetTranslation("ResonanceCrystal_Unlock_Level_Desc"), unlockTotalLevel);

            }
            else if(_slots[slotID].voidArtifactId!=0)
            {
                // Any nonzero artifact id makes the slot Artifact, including an invalid slot with
                // a positive id; that case is drawn with the inactive object below.
                slotState = ResonanceCrystalSlotState.Artifact;
            }
            else if(( _slots[slotID].cooldown.ServerUTCTimeToLocalTime()-ServerTimeManager.Instance.CurrentServerTime).TotalSeconds > 0 && !_slots[slotID].invalid)
            {
                // The cooldown is converted from server UTC to local time before it is compared
                // with the current server time, and only a positive remaining span counts.
                slotState = ResonanceCrystalSlotState.CD;
            }
            else
            {
                slotState = ResonanceCrystalSlotState.Empty;
            }

            switch(slotState)
            {
                case ResonanceCrystalSlotState.Lock:
                case ResonanceCrystalSlotState.Empty:
                    // Lock and Empty pass a default artifact because the widget has nothing to
                    // draw for them.
                    slot.Show(slotState, default(VoidArtifactValue));
                    break;
                case ResonanceCrystalSlotState.CD:
                    // CD passes the cooldown time instead of an artifact, so the widget can show
                    // the remaining time.
                    slot.Show(slotState, _slots[slotID].cooldown);
                    break;
                case ResonanceCrystalSlotState.Artifact:
                    // Goes through the id lookup overload; if neither the body nor the bag holds
                    // the id, the life and attack texts keep their previous values.
                    RefreshUI(_slots[slotID].voidArtifactId, slotID);
                    break;
            }

            lockGameObj.SetActive(slotState == ResonanceCrystalSlotState.Lock);
            // One object covers both the Empty and the CD states.
            emptyGameObj.SetActive(slotState == ResonanceCrystalSlotState.Empty || slotState== ResonanceCrystalSlotState.CD);

            if (_slots != null && _slots.ContainsKey(slotID))
            {
                // An existing Artifact entry is split by its invalid flag: invalid shows the
                // inactive object and valid shows the artifact object. Without an entry the state
                // is Lock, so the else branch leaves both off.
                inActiveGameObj.SetActive(slotState == ResonanceCrystalSlotState.Artifact && _slots[slotID].invalid);
                artifactGameObj.SetActive(slotState == ResonanceCrystalSlotState.Artifact && !_slots[slotID].invalid);
            }
            else
            {
                inActiveGameObj.SetActive(false);
                artifactGameObj.SetActive(slotState == ResonanceCrystalSlotState.Artifact);
            }
        }

        /// <summary>
        /// Resolves an artifact id to its value. The on-body dictionary is searched first by
        /// scanning values, and the bag second by key, so an id present in both is shown from the
        /// body.
        /// </summary>
        public void RefreshUI(int id,int slotID)
        {
            this.slotID = slotID;
            PlayerSaveData _saveData = ILRuntimeUtil.GetSaveData();
            if (IsOnBodyAndGetIndex(id) >= 0)
            {
                // The lookup result is a dictionary key and is used directly as one; each call
                // rescans the on-body artifacts.
                RefreshUI(_saveData.voidArtifactOnBody[IsOnBodyAndGetIndex(id)], slotID);

                if (longPressFunc == null)
                    longPressFunc = Owner.AssetReference.GetGameObj("LongPressFunc").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>();
                longPressFunc.SetData(_saveData.voidArtifactOnBody[IsOnBodyAndGetIndex(id)]);
            }
            else if (_saveData.voidArtifactInBag.ContainsKey(id))
            {
                RefreshUI(_saveData.voidArtifactInBag[id], slotID);

                if (longPressFunc == null)
                    longPressFunc = Owner.AssetReference.GetGameObj("LongPressFunc").GetComponent<PortraitUIMobileUnitDisplayLongPressFunc>();
                longPressFunc.SetData(_saveData.voidArtifactInBag[id]);
            }
        }


        /// <summary>
        /// Returns the voidArtifactOnBody key whose artifact has this id, or -1 when none matches.
        /// The result is a key, not a position in the collection.
        /// </summary>
        public int IsOnBodyAndGetIndex(int id)
        {
            PlayerSaveData _saveData = ILRuntimeUtil.GetSaveData();
            foreach(int index in _saveData.voidArtifactOnBody.Keys)
            {
                if (_saveData.voidArtifactOnBody[index].id == id)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Computes the artifact's resonance crystal damage and hp bonuses, writes them to the
        /// attack and life texts through ToCurrencyFormat, and then draws the artifact in the slot
        /// widget.
        /// </summary>
        public void RefreshUI(VoidArtifactValue artifact, int slotID)
        {
            this.artifact = artifact;
            this.slotID = slotID;

            int dmg;
            int hp;

            artifact.GetResonanceCrystalAtt(out dmg, out hp);//根据该秘宝id获取属性加成

            Debug.Log("dmgtt: " + dmg.ToCurrencyFormat() + "hptt: " + hp.ToCurrencyFormat());
            numLifeText.text =hp.ToCurrencyFormat();
            numAttText.text = dmg.ToCurrencyFormat();
           
            slot.Show(ResonanceCrystalSlotState.Artifact, artifact);
        }

        /// <summary>
        /// 获得上阵英雄等级总和
        /// </summary>
        public int GetHeroLevelSum()
        {
            // Adds heroLevel[i].level for every index in unlockHeroIndex; each unlocked index
            // needs a heroLevel entry. Example: unlocked heroes 0 and 2 at levels 10 and 15 give
            // 25.
            PlayerSaveData _saveData = ILRuntimeUtil.GetSaveData();
            List<int> heroIndex = _saveData.unlockHeroIndex;
            int result = 0;
            for (int i = 0; i < heroIndex.Count; i++)
            {
                LevelInfo lv = _saveData.heroLevel[heroIndex[i]];
                result += lv.level;
            }
            return result;
        }

        public void ShowSkipPanel()
        {
            // The three Show methods hand over the stored slotID, so they act on whichever slot
            // was last refreshed.
            cdSkipPanel.Show(slotID);
        }

        public void ShowEquipPanel()
        {
            equipPanel.Show(slotID);
        }

        public void ShowRemovePanel()
        {
            removePanel.Show(slotID);
        }

        #endregion
    }

}
