// Stand-in for the game's PortraitUIMobile* widgets and other host UI parts (QuaviNor.UI) the DLL's screens drive: each
// keeps what it is asked to show, for a test to read (nothing is drawn).
using System;
using System.Collections.Generic;
using GameLogic;
using purchase;
using QuaviNor.Table;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QuaviNor.UI
{
    /// <summary>An item or artifact card: what it shows and its marks.</summary>
    public partial class PortraitUIMobileUnitDisplay : MonoBehaviour
    {
        public int ItemId;
        public long Count;
        public VoidArtifactValue Artifact;
        public bool HighLight;
        public bool Locked;
        public bool Taken;

        public void RefreshUI(int itemId, long count, bool onlyDisplay, object extra = null)
        {
            Show(itemId, count);
        }

        public void RefreshUI(Item item, long count)
        {
            Show(item == null ? 0 : item.ID, count);
        }

        public void RefreshUI(Item item, int count, bool onlyDisplay, object extra)
        {
            Show(item == null ? 0 : item.ID, count);
        }

        public void RefreshUI(VoidArtifactValue artifact, int count, bool onlyDisplay, object extra)
        {
            Show(artifact == null ? 0 : artifact.itemID, count);
            Artifact = artifact;
        }

        private void Show(int itemId, long count)
        {
            ItemId = itemId;
            Count = count;
            Artifact = null;
            HighLight = Locked = Taken = false;
        }

        public void SetHighLight() { HighLight = true; }
        public void SetLocked() { Locked = true; }
        public void SetTaken() { Taken = true; }
    }

    public partial class PortraitUIMobileGrayButton : MonoBehaviour
    {
        public bool IsGray;

        public Button button
        {
            get { return GetComponent<Button>(); }
        }

        public void SetGray(bool gray)
        {
            IsGray = gray;
        }
    }

    public partial class PortraitUIMobileSimpleAsset : MonoBehaviour
    {
        public int ItemId;
        public long Count;

        public void RefreshUI(int itemId, long count)
        {
            ItemId = itemId;
            Count = count;
        }
    }

    public partial class PortraitUIMobileWeaponUpgradeAsset : MonoBehaviour
    {
        public int ItemId;
        public long Count;

        public void RefreshUI(int itemId, long count)
        {
            ItemId = itemId;
            Count = count;
        }
    }

    /// <summary>A buy button showing a price (the Price table's id).</summary>
    public partial class PortraitUIMobileBuyButton : MonoBehaviour
    {
        public int PriceId;
        public string Text;

        public void RefreshUI(int priceId)
        {
            PriceId = priceId;
            Text = priceId.GetCurrencyDisPlay();
        }
    }

    public partial class PortraitUIMobileAvatarAndFrame : MonoBehaviour
    {
        public int Icon;
        public int Frame;

        public void RefreshUI(int icon, int frame)
        {
            Icon = icon;
            Frame = frame;
        }
    }

    public partial class PortraitUIMobilePlayerName : MonoBehaviour
    {
        public string PlayerName;
        public bool MonthVip;
        public bool LifelongVip;

        public void RefreshUI(string playerName, bool monthVip, bool lifelongVip)
        {
            PlayerName = playerName;
            MonthVip = monthVip;
            LifelongVip = lifelongVip;
        }
    }

    public partial class PortraitUIMobileAdventureIcon : MonoBehaviour
    {
        public int Level;

        public void Refresh(int level)
        {
            Level = level;
        }
    }

    /// <summary>A shop category panel; categoryId is prefab data.</summary>
    public partial class PortraitUIMobileShopCategory : MonoBehaviour
    {
        public int categoryId;
        public ShopInfo Shown;
        public bool CountingDown;

        public void RefreshCategoty(ShopInfo info)
        {
            Shown = info;
            CountingDown = true;
        }

        public void StopTimeCountDown()
        {
            CountingDown = false;
        }
    }

    public partial class PortraitUIMobileUnitDisplayLongPressFunc : MonoBehaviour
    {
        public VoidArtifactValue Data;

        public void SetData(VoidArtifactValue data)
        {
            Data = data;
        }
    }

    public partial class PortraitUIMobileUpLevelMapUpDownBtn : MonoBehaviour
    {
        public void TryChangeNodeGroup(GameObject node, object group, bool animate)
        {
            HostCalls.Record("PortraitUIMobileUpLevelMapUpDownBtn.TryChangeNodeGroup", node, group, animate);
        }
    }

    public partial class PortraitUIMobilePlayerNameAndAvtar : MonoBehaviour
    {
        public int Updates;

        public void UpdateNameAndAvtar()
        {
            Updates++;
        }
    }

    public partial class PortraitUIMobileVerifiedBar : MonoBehaviour
    {
        public long AuthTime;

        public void RefreshByTime(long time)
        {
            AuthTime = time;
        }
    }

    public partial class PortraitUIMobileUIReference : MonoBehaviour
    {
    }

    public partial class EnergyBar : MonoBehaviour
    {
        public long Max;
        public long Current;

        public void SetValueMax(long max) { Max = max; }
        public void SetValueCurrent(long current) { Current = current; }
    }

    public partial class UniNumberText : MonoBehaviour
    {
        public int Value;

        public void SetValues(int value)
        {
            Value = value;
        }
    }

    /// <summary>A toggle: setting IsOn to a new value fires onValueChanged.</summary>
    public partial class CustomUIToggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool on;
        private readonly ToggleEvent changed = new ToggleEvent();

        public ToggleEvent onValueChanged { get { return changed; } }

        public bool IsOn
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                changed.Invoke(value);
            }
        }
    }

    /// <summary>A host window, as a Lua table hands it on.</summary>
    public partial class UIWindow : MonoBehaviour
    {
        public bool isVisible;
    }

    /// <summary>The resonance crystal's artifact list: one cell per entry; a cell's button picks it.</summary>
    public partial class PortraitUIMobileResonanceCrystalEquipView : MonoBehaviour
    {
        public readonly List<PortraitUIMobileResonanceCrystalEquipDownSlot> Cells = new List<PortraitUIMobileResonanceCrystalEquipDownSlot>();
        public GameObject equipPanel;
        public float PaddingTop { get; set; }
        public int JumpedTo;
        public Action<PortraitUIMobileResonanceCrystalEquipDownSlot> onClickDownSlot;

        public void HideAllCells()
        {
            foreach (var cell in Cells)
                cell.gameObject.SetActive(false);
        }

        public void JumpTo(int index)
        {
            JumpedTo = index;
        }

        public void UpdateContents(List<EquipmentItemData> items, bool refresh)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (i == Cells.Count)
                {
                    var go = new GameObject("cell_" + i, typeof(RectTransform));
                    go.transform.SetParent(transform, false);
                    var cell = go.AddComponent<PortraitUIMobileResonanceCrystalEquipDownSlot>();
                    go.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        if (onClickDownSlot != null)
                            onClickDownSlot(cell);
                    });
                    Cells.Add(cell);
                }
                Cells[i].gameObject.SetActive(true);
                Cells[i].ArtifactValue = items[i].voidArtifactValue;
                Cells[i].isSelect = false;
                Cells[i].OnRefresh();
            }
            for (int i = items.Count; i < Cells.Count; i++)
                Cells[i].gameObject.SetActive(false);
        }
    }

    public partial class PortraitUIMobileResonanceCrystalEquipDownSlot : MonoBehaviour
    {
        public VoidArtifactValue ArtifactValue;
        public bool isSelect;
        /// <summary>Whether the cell shows itself selected (as of its last OnRefresh).</summary>
        public bool ShownSelected;

        public void OnRefresh()
        {
            ShownSelected = isSelect;
        }
    }

    /// <summary>A tab of the artifact list; the host fires orderEvent with the tab's order when it is picked.</summary>
    public partial class PortraitUIMobileVATab : MonoBehaviour
    {
        public class OrderEvent : UnityEvent<VAOrderType> { }

        private readonly OrderEvent ordered = new OrderEvent();

        public OrderEvent orderEvent { get { return ordered; } }
    }
}
