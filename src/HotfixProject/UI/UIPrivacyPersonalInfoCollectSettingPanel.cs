/*
 * Shows the personal-info collection table rows that apply to the device's platform. Rows are read
 * once on awake, filtered by platform in FindData, wrapped as cell data and given to the grid.
 */
using QuaviNor;
using QuaviNor.UI;
using HotfixProject.Table;
using System.Collections.Generic;
using UnityEngine;

namespace HotfixProject.UI
{
    public class UIPrivacyPersonalInfoCollectSettingPanel : PanelBase
    {
        private UIMobileItemGridView gridView;

        public override void Init(ILRuntimeMain.ILRuntimeComponentInterface owner)
        {
            base.Init(owner);
            owner.AwakeCallback = AwakeCallback;
        }

        /// <summary>
        /// The list is built only on awake, so table changes after that are not shown while the
        /// panel exists.
        /// </summary>
        protected void AwakeCallback()
        {
            gridView = Owner.AssetReference.GetGameObj("scroll_view").GetComponent<UIMobileItemGridView>();
            var list = FindData();
            gridView.UpdateContents(list.ToArray());
        }

        /// <summary>
        /// Keeps the table's order and returns only the rows whose platform matches the running
        /// device.
        /// </summary>
        public static List<UIPrivacyPersonalInfoCollectSettingCellData> FindData()
        {
            var list = PersonalInfoCollectSettingManager.Instance.GetAllItem();
            var platform = PlatformManager.GetPlatform();
            var displayList = new List<UIPrivacyPersonalInfoCollectSettingCellData>();
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (IsSame(platform, item.Platform))
                {
                    var cellData = new UIPrivacyPersonalInfoCollectSettingCellData() { tableData = list[i] };
                    displayList.Add(cellData);
                }
            }
            return displayList;
        }

        /// <summary>
        /// Only two pairs match: Android rows on an Android runtime, and iOS rows on an iPhone
        /// player runtime. Every other runtime, such as the editor, matches nothing and gives an
        /// empty list.
        /// </summary>
        private static bool IsSame(RuntimePlatform systemPlatform, PlatformType tablePlatform)
        {
            if (tablePlatform == PlatformType.Platform_Android &&
                systemPlatform == RuntimePlatform.Android)
            {
                return true;
            }
            else if (tablePlatform == PlatformType.Platform_iOS &&
                systemPlatform == RuntimePlatform.IPhonePlayer)
            {
                return true;
            }
            return false;
        }
    }
}
