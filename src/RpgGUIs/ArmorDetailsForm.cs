/*
 * Builds the detail lines for one armor item and passes them, with a title, to the inherited
 * SetDetails. The lines run in a fixed order: name, kind, quality, defense with damage reduction,
 * magic-use penalty, each annex, required level and price.
 */
using System;
using System.Collections.Generic;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 鎧の詳細
    /// </summary>
    public class ArmorDetailsForm : DetailsForm
    {
        public ArmorDetailsForm()
        {
        }

        /// <summary>
        /// 表示する鎧
        /// </summary>
        public void Init(ArmorParameter item)
        {
            List<string> l = new List<string>();
            l.Add("名前 : " + item.ItemName);
            l.Add("種類 : " + ArmorParameter.GetArmorKindName(item.ArmorKind));
            l.Add("品質 : " + ArmorParameter.GetQualityName(item.Quality));
            l.Add("防御 : " + item.ArmorDefense + "  ダメージ軽減 : " + item.DamageReduction);
            l.Add("魔法使用ペナルティ : " + item.UseMagicPenalty);
            // A null annex list just produces no annex lines; each annex gets its own line with
            // its name and details.
            if (item.AnnexList != null)
            {
                foreach (ArmorParameter.ArmorAnnexTypes at in item.AnnexList)
                {
                    l.Add("付加 : " + ArmorParameter.GetAnnexName(at) + " " + ArmorParameter.GetAnnexDetails(at));
                }
            }
            l.Add("必要レベル : " + item.UnderLevel);
            l.Add("価格 : " + item.Price + "G");
            // The title is the item name followed by the details suffix.
            SetDetails(item.ItemName + " の詳細", l);
        }
    }
}
