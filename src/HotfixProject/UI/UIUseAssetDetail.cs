/*
 * Shows the result of using an item. Awake binds the widgets and builds a Rarity-to-color map from
 * asset parameters named after each Rarity value. OnWindowShow reads five ints from the panel's
 * init data and passes them to RefreshUI. RefreshUI shows the life and damage groups only for
 * positive amounts, formats the use tip with the item count, name and rarity color, and formats
 * the remaining-uses tip.
 */
using QuaviNor;
using QuaviNor.General;
using QuaviNor.UI;
using ILRuntimeMain;
using System;
using System.Collections.Generic;
using QuaviNor.Table;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIUseAssetDetail : PanelBase
    {
        GameObject lifeGroup;
        UniNumberText lifeText;
        GameObject dmgGroup;
        UniNumberText dmgText;
        TextMeshProUGUI useTip;
        Text restTip;
        Dictionary<Rarity, string> itemTextColor;
        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnAwake;
        }
        protected override void OnWindowShow()
        {
            base.OnWindowShow();
            // Each cast unboxes directly, so every value must be stored as a boxed int.
            var itemId = (int)Owner.InitedData["itemId"];
            var itemNum = (int)Owner.InitedData["itemNum"];
            var addLife = (int)Owner.InitedData["addLife"];
            var addDmg = (int)Owner.InitedData["addDmg"];
            var useRest = (int)Owner.InitedData["useRest"];
            RefreshUI(itemId,itemNum, addLife, addDmg, useRest);
        }
        protected void OnAwake()
        {
            lifeGroup = Owner.AssetReference.GetGameObj("lifeGroup");
            lifeText = Owner.AssetReference.GetGameObj("lifeText").GetComponent<UniNumberText>();
            dmgGroup = Owner.AssetReference.GetGameObj("dmgGroup");
            dmgText = Owner.AssetReference.GetGameObj("dmgText").GetComponent<UniNumberText>();
            useTip = Owner.AssetReference.GetTMP("useTip");
            restTip = Owner.AssetReference.GetText("restTip");
            itemTextColor = new Dictionary<Rarity, string>();
            var enums = Enum.GetValues(typeof(Rarity));
            for (var i = 0; i < enums.Length; i++)
            {
                var o = (Rarity)enums.GetValue(i);
                var colorStr = Owner.AssetReference.GetParam(o.ToString());
                // Rarities without a parameter are left out, so the map can be missing entries.
                if (colorStr != null)
                {
                    this.itemTextColor[o] = colorStr;
                }
            }
        }

        void RefreshUI(int itemId,int itemNum,int addLife,int addDmg,int useRest)
        {
            lifeGroup.SetActive(addLife>0);
            lifeText.SetValues(addLife);
            dmgGroup.SetActive(addDmg>0);
            dmgText.SetValues(addDmg);
            Item itemTable = ItemManager.Instance.GetItem(itemId);
            if (itemTable != null)
            {
                // White is the fallback when the item's display rarity has no color. Its entry
                // must exist, or the Dictionary indexer throws KeyNotFoundException.
                var colorStr = itemTextColor[Rarity.White];
                if (itemTextColor.ContainsKey(itemTable.DisplayRarity))
                {
                    colorStr = itemTextColor[itemTable.DisplayRarity];
                }
                // Format arguments are {0} count, {1} item name and {2} color string.
                this.useTip.text = string.Format(LocalizationManager.GetTranslation("UI_Asset_Use_Mushroom_Tip"), itemNum,itemTable.Name,colorStr);
            }
            // The remaining-uses tip is written even when the item lookup fails.
            this.restTip.text = string.Format(LocalizationManager.GetTranslation("UI_Asset_Use_Mushroom_Rest_Tip"), useRest);
        }
    }
}
