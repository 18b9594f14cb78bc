/*
 * Lets the player pick an artifact for a resonance crystal slot and sends that choice to the
 * server. Show opens the panel for a slot and rebuilds currentList from bag and on-body artifacts
 * that pass the filters. It sorts the list and fills the grid with either all entries or the type
 * of the last chosen tab. A click on a grid cell goes through ClikDownArtifact, which toggles a
 * single selection held in selectSlot and targetArtifactValue and updates the preview slot and
 * stats. Switching tabs clears that selection through ChanelSelect. Confirm sends the slot and the
 * artifact id; on success it runs afterConfirm and hides the panel.
 */
using EvdeRex.Phobos;
using QuaviNor.UI;
using GameLogic;
using purchase;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMain;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using HotfixProject.Component;

namespace HotfixProject.UI
{
    /// <summary>
    /// 谐振水晶装备界面
    /// </summary>
    internal class UIResonanceCrystalEquipPanel : ComponentBase
    {
        #region Fields

        /// <summary>
        /// When true, the next list refresh neither hides existing cells nor asks UpdateContents to
        /// reset them; RefreshListLogic clears the flag after one use.
        /// </summary>
        private bool notRefreshList = false;
        /// <summary>
        /// Slot passed to Show and sent in the wear request.
        /// </summary>
        private int slotID;

        /// <summary>
        /// Chosen artifact, or default when nothing is selected; its id is what confirm sends.
        /// </summary>
        private VoidArtifactValue targetArtifactValue;
        /// <summary>
        /// Invoked directly after a successful wear reply, so the owner must assign it before a
        /// confirm can succeed.
        /// </summary>
        public AfterConfirm afterConfirm;//点击确认之后的执行

        private UIResonanceCrystalSlot targetSlot;
        /// <summary>
        /// Grid cell currently marked as selected; null means no selection, and confirm rejects
        /// that.
        /// </summary>
        private PortraitUIMobileResonanceCrystalEquipDownSlot selectSlot;
        private PortraitUIMobileResonanceCrystalEquipView gridView;

        private Button quitBtn;
        private Button confirmBtn;
        private PortraitUIMobileVATab allArtifactTab;
        private PortraitUIMobileVATab armsArtifactTab;
        private PortraitUIMobileVATab survivalArtifactTab;
        private PortraitUIMobileVATab exploreArtifactTab;

        private GameObject selfGameObj;
        private TextMeshProUGUI numLifeText;
        private TextMeshProUGUI numAttText;
        private GameObject attGroup;
        private GameObject descTextObj;

        /// <summary>
        /// Filtered and sorted candidates from the last RefreshCurrentList; the tab methods only
        /// read it.
        /// </summary>
        private List<VoidArtifactValue> currentList;
        /// <summary>
        /// Running list refresh coroutine, stopped before a new one starts so two refreshes never
        /// overlap.
        /// </summary>
        private Coroutine refresh;
        private VoidArtifactType type;
        /// <summary>
        /// Last chosen tab. It is kept between openings, so Show reopens on the same tab.
        /// </summary>
        private VAOrderType orderType;

        #endregion

        #region Methods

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
            // Created here because Show and the tab handlers read the list, and OnAwake runs
            // before OnStart binds the UI.
            currentList = new List<VoidArtifactValue>();
            orderType = VAOrderType.All;
        }

        /// <summary>
        /// OnStart
        /// </summary>
        protected void OnStart()
        {
            BindUI();
            // Hides the panel once it is bound, so it stays closed until Show is called.
            OnClickQuit();
        }

        private void BindUI()
        {
            quitBtn = Owner.AssetReference.GetButton("QuitButtn");
            quitBtn.onClick.AddListener(OnClickQuit);

            confirmBtn = Owner.AssetReference.GetButton("ConfirmBtn");
            confirmBtn.onClick.AddListener(OnClickConfirm);

            allArtifactTab = Owner.AssetReference.GetGameObj("AllArtifactTab").GetComponent<PortraitUIMobileVATab>();
            // All four tabs report through ShowArtifactByType, which maps the order type to an
            // artifact type or falls back to the full list.
            allArtifactTab.orderEvent.AddListener(ShowArtifactByType);

            armsArtifactTab = Owner.AssetReference.GetGameObj("ArmsArtifactTab").GetComponent<PortraitUIMobileVATab>();
            armsArtifactTab.orderEvent.AddListener(ShowArtifactByType);

            survivalArtifactTab = Owner.AssetReference.GetGameObj("SurvivalArtifactTab").GetComponent<PortraitUIMobileVATab>();
            survivalArtifactTab.orderEvent.AddListener(ShowArtifactByType);

            exploreArtifactTab = Owner.AssetReference.GetGameObj("ExploreArtifactTab").GetComponent<PortraitUIMobileVATab>();
            exploreArtifactTab.orderEvent.AddListener(ShowArtifactByType);

            selfGameObj = Owner.AssetReference.GetGameObj("SelfGameObj");
            attGroup = Owner.AssetReference.GetGameObj("AttGroup");
            descTextObj = Owner.AssetReference.GetGameObj("DescTextObj");

            targetSlot = Owner.AssetReference.GetGameObj("TargetSlot").GetComponent<UIResonanceCrystalSlot>();
            gridView = Owner.AssetReference.GetGameObj("GridView").GetComponent<PortraitUIMobileResonanceCrystalEquipView>();
            numLifeText = Owner.AssetReference.GetTMP("Num_Life");
            numAttText = Owner.AssetReference.GetTMP("Num_Att");

            // Grid cell clicks come back through ClikDownArtifact.
            gridView.onClickDownSlot = ClikDownArtifact;
        }

        public void RefreshUI()
        {
        }

        /// <summary>
        /// Resets the preview and the target for the new slot and rebuilds the candidate list. It
        /// then refills the grid for the remembered tab; any order type other than Arms, Survival
        /// or Explore shows everything.
        /// </summary>
        public void Show(int slotID)
        {
            this.slotID = slotID;
            selfGameObj.SetActive(true);
            targetSlot.Show(ResonanceCrystalSlotState.Empty, default(VoidArtifactValue));
            attGroup.SetActive(selectSlot != null);
            descTextObj.SetActive(selectSlot == null);
            targetArtifactValue = default(VoidArtifactValue);

            RefreshCurrentList();
            RefreshUI();
            if (orderType != VAOrderType.Arms && orderType != VAOrderType.Survival && orderType != VAOrderType.Explore)
                ShowAllArtifact();
            else
                ShowArtifactByType(orderType);
        }

        public void OnClickQuit()
        {
            selfGameObj.SetActive(false);
        }

        public void OnClickConfirm()
        {
            // With no selected cell it shows a localized error hint and sends nothing.
            if(selectSlot==null)
            {
                UIManager.Instance.commonHint.ShowErrorHint(LocalizationManager.GetTranslation("NoticeError_Resonance_Crystal_Equip_Target_Empty"));
                return;
            }
            // Sends the stored slot with the chosen artifact id; the reply arrives asynchronously.
            HotfixNetWorkManager.ResonanceCrystalWearVoidArtifactAsync(new PlayerRequestResonanceCrystalWearVoidArtifact { slot = slotID, voidArtifactId = targetArtifactValue.id }, (header, reply) =>
            {
                // Errno 0 means success: the owner's callback runs first and then the panel
                // closes. Any other code only writes a log line and leaves the panel open.
                if (header.Errno == 0)
                {
                    afterConfirm.Invoke();
                    OnClickQuit();
                }
                else
                {
                    Debug.Log("失败！服务器通信，确认插入秘宝，刷新谐振数据");
                }
            });
        }

        /// <summary>
        /// 刷新界面拥有的秘宝列表
        /// </summary>
        public void RefreshCurrentList()
        {
            PlayerSaveData saveData = ILRuntimeUtil.GetSaveData();
            // Keeps artifacts whose fodder type is None, whose id is not in baseVoidArtifactId,
            // and for which IsSameItemArtifactInResonanceCrystal is false. Bag entries are added
            // first and on-body entries second, and then the whole list is sorted with LevelDESC.
            var bagArtifact = saveData.voidArtifactInBag.Values.Where(x => x.GetArtifactData().fodderType==VAFodderType.None && !saveData.resonanceCrystal.baseVoidArtifactId.Contains(x.id) && !x.IsSameItemArtifactInResonanceCrystal());
            var bodyArtifact = saveData.voidArtifactOnBody.Values.Where(x => x.GetArtifactData().fodderType == VAFodderType.None && !saveData.resonanceCrystal.baseVoidArtifactId.Contains(x.id) && !x.IsSameItemArtifactInResonanceCrystal());
            currentList.Clear();
            currentList.AddRange(bagArtifact);
            currentList.AddRange(bodyArtifact);
            currentList.Sort(LevelDESC);
        }

        public void ShowAllArtifact()
        {
            // Clears any selection, wraps each candidate whose data exists and is not Fixed
            // fodder, and refreshes the grid scrolled to the top.
            ChanelSelect();
            List<EquipmentItemData> all = new List<EquipmentItemData>();
            for (int i = 0; i < currentList.Count; i++)
            {
                VoidArtifactData temp = currentList[i].GetArtifactData();
                if (temp != null && temp.fodderType != VAFodderType.Fixed)
                {
                    all.Add(new EquipmentItemData(EquipmentType.VoidArtifactValues, currentList[i], default(ConsumableItemValue), 0, null, ShowArtifactCase.Gambling));
                }
            }
            // Stops a refresh that is still running, so only the newest list is applied.
            if (refresh != null) StopCoroutine(refresh);
            refresh = StartCoroutine(RefreshListLogic(all, true));
        }

        //通过等级降序排序（稀有度、强化次数、等级、Id)
        private int LevelDESC(VoidArtifactValue left, VoidArtifactValue right)
        {
            VoidArtifactData leftData = left.GetArtifactData();
            VoidArtifactData rightData = right.GetArtifactData();
            // Expanded, the result is (left rarity - right rarity) * 1000000 + (left.startNum -
            // right.startNum) * 100000 + (right.level - left.level) * 100 + (right.itemID % 100 -
            // left.itemID % 100). A negative value puts left first. So a smaller rarity value
            // comes first, then a smaller startNum, then a higher level, then higher last two
            // itemID digits. Example with equal rarity and startNum: left level 10, itemID 1203
            // and right level 12, itemID 1205 give 200 + 2 = 202, so right sorts first. The terms
            // are summed, so a large lower-term difference can outweigh a higher term.
            int itemIDCompare = -((-(int)rightData.rarity) * 1000000 + left.startNum * 100000 + right.level * 100 + right.itemID % 100);
            int compareResult = itemIDCompare + ((-(int)leftData.rarity) * 1000000 + right.startNum * 100000 + left.level * 100 + left.itemID % 100);
            return -compareResult;
        }

        private IEnumerator RefreshListLogic(List<EquipmentItemData> all, bool list2Top)
        {
            // Hides the old cells unless notRefreshList is set, waits one frame, and jumps to the
            // first cell when asked. It then hands the list and this panel's object to the grid.
            if (!notRefreshList) gridView.HideAllCells();
            yield return null;
            if (list2Top)
            {
                gridView.JumpTo(0);
            }
            gridView.equipPanel = selfGameObj;
            gridView.PaddingTop = gridView.PaddingTop;
            gridView.UpdateContents(all, !notRefreshList);
            if (notRefreshList) notRefreshList = false;
        }

        private void ShowArtifactByType(VAOrderType _type)
        {
            // Clears the selection and remembers the tab. Arms, Survival and Explore map to
            // Offense, Defense and Utilitarianism. All hands off to ShowAllArtifact and returns
            // before filtering, and any other value keeps the Offense default.
            ChanelSelect();
            orderType = _type;
            VoidArtifactType t = VoidArtifactType.Offense;
            switch (_type)
            {
                case VAOrderType.Arms:
                    t = VoidArtifactType.Offense;
                    break;
                case VAOrderType.Survival:
                    t = VoidArtifactType.Defense;
                    break;
                case VAOrderType.Explore:
                    t = VoidArtifactType.Utilitarianism;
                    break;
                case VAOrderType.All:
                    ShowAllArtifact();
                    return;
            }
            type = t;
            List<EquipmentItemData> all = new List<EquipmentItemData>();
            for (int i = 0; i < currentList.Count; i++)
            {
                VoidArtifactData temp = currentList[i].GetArtifactData();
                // Same filter as ShowAllArtifact, plus a match on the mapped artifact type.
                if (temp != null && temp.fodderType != VAFodderType.Fixed && temp.type == t)
                {
                    all.Add(new EquipmentItemData(EquipmentType.VoidArtifactValues, currentList[i], default(ConsumableItemValue), 0, null, ShowArtifactCase.Gambling));
                }
            }
            if (refresh != null) StopCoroutine(refresh);
            refresh = StartCoroutine(RefreshListLogic(all, true));
        }

        /// <summary>
        /// 添加秘宝或者移除秘宝 
        /// 目标秘宝保存到targetArtifactValue 
        /// 选中的秘宝改变其状态
        /// </summary>
        public void ClikDownArtifact(PortraitUIMobileResonanceCrystalEquipDownSlot downArtifact)
        {
            VoidArtifactValue targetArtifact = downArtifact.ArtifactValue;
            // Clicking the cell whose artifact equals the current target deselects it: the preview
            // is emptied, the stats are zeroed and selectSlot is cleared. Clicking any other cell
            // unmarks and redraws the previous one, then marks, previews and rates this one, so at
            // most one cell is selected.
            if (targetArtifact.Equals(targetArtifactValue))//选中秘宝与船头秘宝比较
            {
                targetArtifactValue = default(VoidArtifactValue);
                targetSlot.Show(ResonanceCrystalSlotState.Empty, default(VoidArtifactValue));
                downArtifact.isSelect = false;
                selectSlot = null;

                SetNumAtt(0, 0);

            }
            else
            {
                if (selectSlot != null)
                {
                    selectSlot.isSelect = false;
                    selectSlot.OnRefresh();
                }

                downArtifact.isSelect = true;
                targetArtifactValue = downArtifact.ArtifactValue;//目标秘宝
                targetSlot.Show(ResonanceCrystalSlotState.Artifact, targetArtifactValue);//选中目标秘宝
                selectSlot = downArtifact;

                int dmg;
                int hp;
                targetArtifactValue.GetResonanceCrystalAtt(out dmg, out hp);
                SetNumAtt(dmg, hp);
            }

            // The stat group and the description swap visibility with the selection, and the
            // clicked cell is redrawn in both cases.
            attGroup.SetActive(selectSlot != null);
            descTextObj.SetActive(selectSlot == null);
            downArtifact.OnRefresh();
        }

        /// <summary>
        /// Drops the selection without changing the grid contents; both list builders call it
        /// before refilling the grid.
        /// </summary>
        public void ChanelSelect()
        {
            targetArtifactValue = default(VoidArtifactValue);
            targetSlot.Show(ResonanceCrystalSlotState.Empty, default(VoidArtifactValue));

            if (selectSlot != null)
            {
                selectSlot.isSelect = false;
                selectSlot.OnRefresh();//刷新真正被选中的秘宝（界面上的）
            }
            selectSlot = null;

            SetNumAtt(0, 0);
        }

        /// <summary>
        /// Writes both bonuses through ToCurrencyFormat; 0, 0 stands for the cleared state.
        /// </summary>
        private void SetNumAtt(int dmg, int hp)
        {
            numLifeText.text = hp.ToCurrencyFormat();
            numAttText.text = dmg.ToCurrencyFormat();
        }

        #endregion

        /// <summary>
        /// Signature of the callback run after a successful wear request.
        /// </summary>
        public delegate void AfterConfirm();
    }
}
