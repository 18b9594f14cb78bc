/*
 * A grid cell for one row of the personal-info collection table. It shows the row's title and,
 * when the row has one, its detail text. Its button opens the platform's privacy settings.
 */
using QuaviNor.UI;
using GameLogic;
using HotfixProject.Table;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoCollectSettingCell : UIGridViewCellBase
    {
        private Text titleLabel;
        private Text detailLabel;
        private Button settingBtn;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        protected void AwakeCallback()
        {
            titleLabel = Owner.AssetReference.GetText("title");
            detailLabel = Owner.AssetReference.GetText("detail");
            settingBtn = Owner.AssetReference.GetButton("setting");
        }

        /// <summary>
        /// Called with the cell's data item; the data must be a
        /// UIPrivacyPersonalInfoCollectSettingCellData or the cast throws.
        /// </summary>
        protected override void OnUpdateContent(ICellItemData baseCellData)
        {
            UIPrivacyPersonalInfoCollectSettingCellData cellData = (UIPrivacyPersonalInfoCollectSettingCellData)baseCellData;
            titleLabel.text = cellData.tableData.Title;
            detailLabel.text = cellData.tableData.Detail;
            // An empty or null detail hides its label, so rows without detail show only the title.
            detailLabel.gameObject.SetActive(!string.IsNullOrEmpty(detailLabel.text));

            // Listeners are cleared before one is added, because content updates can run many
            // times on the same cell and would otherwise stack click handlers.
            settingBtn.onClick.RemoveAllListeners();
            settingBtn.onClick.AddListener(() =>
            {
                QuaviNor.PlatformManager.OpenPrivacySetting();
            });
        }
    }

    /// <summary>
    /// Grid item that carries one table row to the cell.
    /// </summary>
    public class UIPrivacyPersonalInfoCollectSettingCellData : ICellItemData
    {
        public PersonalInfoCollectSetting tableData;
    }
}
