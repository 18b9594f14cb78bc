/*
 * Defines the row data and the grid cell for one club in the recruitment list. OnUpdateContent
 * takes the id and name from the wrapped ClubSimpleData, and the level and member count from
 * preformatted strings. It takes the avatar and frame sprites from the Icon and Border numbers.
 * Tapping the cell opens the guild detail panel with that ClubSimpleData under the "ClubInfo" key
 * that UIGuildDetail reads.
 */
using pbs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using QuaviNor;
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;

namespace HotfixProject.UI
{
    public class UIGuildRecuitItemData : ICellItemData
    {
        public ClubSimpleData Data;
        public string Name;                 //舰队名
        /// <summary>
        /// Level and Number are already display strings and are written straight into the labels
        /// without formatting.
        /// </summary>
        public string Level;			   //舰队等级
        public string Number;			   //舰队人数
        public int Icon;                        //头像
        public int Border;                   //头像框
        public int id;

        public UIGuildRecuitItemData()
        {

        }
    }

    public class UIGuildRecuitItem : UIGridViewCellBase
    {
        Image Icon;
        Image Border;
        TextMeshProUGUI Name;
        TextMeshProUGUI Level;
        TextMeshProUGUI Number;
        TextMeshProUGUI ID;
        private Button MySelf;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = OnAwake;
        }

        protected override void OnUpdateContent(ICellItemData baseCellData)
        {
            UIGuildRecuitItemData cellData = baseCellData as UIGuildRecuitItemData;
            ID.text = cellData.Data.Id.ToString();
            Name.text = cellData.Data.Name;
            Level.text = cellData.Level;
            Number.text = cellData.Number;
            // Icon and Border are numbers that QuaviNorConfig maps to sprites, so the cell shows
            // the club's image without loading anything itself.
            Icon.sprite = QuaviNorConfig.GetAvatarSprite(cellData.Icon);
            Border.sprite = QuaviNorConfig.GetAvatarFrameSprite(cellData.Border);
            // The cell is reused for other rows, so the previous row's handler is removed. The new
            // closure captures this update's cellData.
            MySelf.onClick.RemoveAllListeners();
            MySelf.onClick.AddListener(() =>
            {
                // The key must match the "ClubInfo" lookup in UIGuildDetail, or that panel shows
                // nothing and cannot send a join request.
                Dictionary<string, object> newDic = new Dictionary<string, object> { { "ClubInfo", cellData.Data } };
                ILRuntimeUtil.OpenPanel("guild/", "ui_guild_detail", newDic);
            });
        }

        void OnAwake()
        {
            Icon = Owner.AssetReference.GetImage("Icon");
            Border = Owner.AssetReference.GetImage("Border");
            Name = Owner.AssetReference.GetTMP("Name");
            Level = Owner.AssetReference.GetTMP("Level");
            Number = Owner.AssetReference.GetTMP("Number");
            ID = Owner.AssetReference.GetTMP("ID");
            MySelf = Owner.AssetReference.gameObject.GetComponent<Button>();
        }

        public void SetActive(bool flag)
        {
            // The comparison uses activeInHierarchy, so a parent's state counts too; SetActive is
            // called only when the two states differ.
            var isActive = flag == Owner.AssetReference.gameObject.activeInHierarchy;

            if (!isActive)
                Owner.AssetReference.gameObject.SetActive(flag);
        }
    }
}
