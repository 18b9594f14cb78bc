/*
 * Wraps one pooled list cell as a row showing a lab record from the panel's static records list.
 * The renderer calls UpdateLabRecordItemData with a position, and the row maps it onto records in
 * reverse order, fills its texts and texture and rebinds its click. In edit mode a click flips the
 * row's selection and its record's deleLabIs flag, then calls back into the panel so it can
 * recount select-all and the delete button. Outside edit mode a click opens the detail panel for
 * the row's lab id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace HotFixProject.UI
{
    public partial class DownloadPanel : HotUIPanelBase
    {
        class LabRecordItem
        {
            public RectTransform labRecordItem;
            /// <summary>
            /// The row's own copy of the selection, kept in step with its record's deleLabIs flag
            /// through OnSelect.
            /// </summary>
            bool isOn;
            GameObject edit_obj;
            RawImage lab_bg_image;
            Text lab_name_text;
            Text lab_type_text;
            Text lab_size_text;
            int labItemIndex;
            Button OnRecordLabBth;
            System.Action OnSelectEnd;
            public LabRecordItem(DynamicInfinityItem dynamicInfinityItem, Action OnSelectEnd)
            {
                this.OnSelectEnd = OnSelectEnd;
                labRecordItem = dynamicInfinityItem.rectTransform();
                OnRecordLabBth = labRecordItem.GetComponent<Button>();
                edit_obj = labRecordItem.Find("编辑按钮").gameObject;
                isOn = false;
                edit_obj.SetActive(false);
                lab_bg_image = labRecordItem.Find("实验信息/实验背景/bg").GetComponent<RawImage>();
                // The first row built captures the prefab's background texture as the shared
                // placeholder.
                if (default_bg == null)
                {
                    default_bg = lab_bg_image.texture;
                }
                lab_name_text = labRecordItem.Find("实验信息/实验名称").GetComponent<Text>();
                lab_type_text = labRecordItem.Find("实验信息/实验分类/Text").GetComponent<Text>();
                lab_size_text = labRecordItem.Find("实验信息/文件大小/Text").GetComponent<Text>();
                lab_size_text.transform.parent.gameObject.SetActive(false);
                dynamicInfinityItem.OnUpdateDataHandler = UpdateLabRecordItemData;
                labRecordItem.gameObject.SetActive(false);
            }

            /// <summary>
            /// 更新Item实验内容
            /// </summary>
            /// <param name="labItemIndex"></param>
            public void UpdateLabRecordItemData(int labItemIndex)
            {
                // Rows are filled from the end of records: with 5 records, position 0 shows
                // records[4] and position 4 shows records[0].
                this.labItemIndex = records.Count - labItemIndex - 1;

                isOn = records[this.labItemIndex].deleLabIs;
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                labRecordItem.name = records[this.labItemIndex].LabId;
                lab_name_text.text = records[this.labItemIndex].LabName;
                // The type label gets 30 units of width per character of cjd, so a 4-character
                // value is 120 wide.
                lab_type_text.rectTransform.sizeDelta = new Vector2(30 * LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd.Length, lab_type_text.rectTransform.sizeDelta.y);
                lab_type_text.text = LabItemControl.GetLabItem(records[this.labItemIndex].LabId).cjd;
                // A pooled cell is rebound many times, so old listeners are cleared first;
                // otherwise every rebind would add one more handler.
                OnRecordLabBth.onClick.RemoveAllListeners();
                OnRecordLabBth.onClick.AddListener(() =>
                {
                    if (edit_obj.activeSelf == true)
                    {
                        OnSelect();
                    }
                    else
                    {
                        IsPause = false;
                        SoundControl.instance.PlayAudio("点击");
                        HotUIPanelManager.Instance.PushPanel(HotUIPanelNameEnum.实验详情Panel, labRecordItem.name);
                    }
                });
                if (default_bg != null)
                {
                    lab_bg_image.texture = default_bg;
                }
                // The id is captured before the asynchronous load. If the cell has been rebound to
                // another record when the texture arrives, its name no longer matches and the
                // texture is dropped.
                string requestLabId = records[this.labItemIndex].LabId;
                LabItemControl.LoadLabTexture(LabItemControl.GetLabItem(requestLabId), (Texture t) =>
                {
                    if (labRecordItem.name == requestLabId)
                    {
                        lab_bg_image.texture = t;
                    }
                });
            }
            /// <summary>
            /// 删除 移除
            /// </summary>
            public void DeleLabRecordItemData()
            {
                // Only hides a selected row; the panel removes the records themselves.
                if (isOn == true)
                {
                    labRecordItem.gameObject.SetActive(false);
                }
            }
            /// <summary>
            /// 重置回收
            /// </summary>
            public void CloseRecordItemData()
            {
                edit_obj.SetActive(false);
                labRecordItem.gameObject.SetActive(false);
            }
            /// <summary>
            /// 是否编辑
            /// </summary>
            /// <param name="active"></param>
            public void SetEditObj(bool active)
            {
                edit_obj.SetActive(active);
                // Leaving edit mode also deselects the row and clears its record's flag.
                if (active == false)
                {
                    OnSelect(active);
                }
            }
            /// <summary>
            /// 选中状态
            /// </summary>
            public void OnSelect(bool select)
            {
                isOn = select;
                // labItemIndex can come from an earlier, longer records list, so the record is
                // flagged only when the index is in range.
                if (records.Count > labItemIndex)
                    records[labItemIndex].OnDeleteRecordLab(isOn);
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            void OnSelect()
            {
                // A click in edit mode flips the selection, plays the click sound and then reports
                // to the panel.
                isOn = !isOn;
                OnSelect(isOn);
                SoundControl.instance.PlayAudio("点击");
                UpdateSelectUI();
            }
            /// <summary>
            /// 选中状态更新UI
            /// </summary>
            public void UpdateSelectUI()
            {
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
                // Only rows that are showing report back, so hidden rows trigger no recount.
                if (labRecordItem.gameObject.activeSelf)
                    OnSelectEnd?.Invoke();
            }
            /// <summary>
            /// 重置编辑状态
            /// </summary>
            public void EditReset()
            {
                // Clears the row's selection and icons without changing its record's flag.
                if (isOn == true)
                {
                    isOn = false;
                }
                edit_obj.transform.Find("0").gameObject.SetActive(!isOn);
                edit_obj.transform.Find("1").gameObject.SetActive(isOn);
            }
            /// <summary>
            /// 重置编辑状态
            /// </summary>
            public void EditObjReset()
            {
                EditReset();
                edit_obj.gameObject.SetActive(false);
            }
        }
    }
}
