/*
 * Shows one void artifact as an icon plus a "LV." label. BindUI supplies the image, the text and
 * the long-press handler. The VoidArtifactValue overload of RefreshUI keeps the value, passes its
 * item ID, final level, star and awake counts to the int overload, and then gives the value to the
 * long-press handler. The int overload turns the item ID into an artifact record and that record's
 * sprite.
 */
using QuaviNor;
using QuaviNor.Table;
using QuaviNor.UI;
using GameLogic;
using ILRuntimeMain;
using purchase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace HotfixProject.UI
{
    class UIResonanceCrystalBaseArtifactDisplay
    {
        public TextMeshProUGUI levelText;
        public Image icon;
        int itemID;
        int level;
        int starNum;
        int awakeLevel;

        VoidArtifactData artifactData;

        VoidArtifactValue vdata;

        PortraitUIMobileUnitDisplayLongPressFunc longPressFunc;


        public void BindUI(Image _image, TextMeshProUGUI _text, PortraitUIMobileUnitDisplayLongPressFunc  _longPressFunc)
        {
            icon = _image;
            levelText = _text;
            longPressFunc = _longPressFunc;
        }

        public void RefreshUI(VoidArtifactValue VAValue)
        {
            vdata = VAValue;
            RefreshUI(VAValue.itemID, VAValue.FinalLevel(), VAValue.startNum, VAValue.awakeLevel);
            // BindUI must have run first, because longPressFunc is only set there.
            longPressFunc.SetData(VAValue);
        }

        public void SetEmpty()
        {
            levelText.text = "";
            icon.gameObject.SetActive(false);
        }

        public void RefreshUI(int itemid, int level,int starNum, int awakeLevel)
        {
            this.itemID = itemid;
            this.level = level;
            this.starNum = starNum;
            this.awakeLevel = awakeLevel;
            Item item = ItemManager.Instance.GetItem(itemid);
            if (item != null)
            {
                // artifactData is replaced only when the item lookup succeeds, so a failed lookup
                // reuses the record from an earlier call.
                artifactData = VoidArtifactDatabase.Instance.Get(item.TargetID, true);
            }


            Sprite sprite = TextureManager.Instance.GetSprite(artifactData.icon);
            // A missing sprite leaves whatever icon was shown before.
            if (sprite != null)
                icon.sprite = sprite;

            levelText.text = "LV." + level.ToString();
        }
    }
}
