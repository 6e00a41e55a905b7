/*
 * Builds the text lines that describe one shield and passes them to the inherited SetDetails, with
 * a title made from the shield's name. The lines come in a fixed order: name, kind, quality,
 * defense with damage reduction, magic penalty, one line per annex, required level and price.
 */
using System;
using System.Collections.Generic;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 盾の詳細
    /// </summary>
    public class ShieldDetailsForm : DetailsForm
    {
        public ShieldDetailsForm()
        {
        }

        /// <summary>
        /// 表示する盾
        /// </summary>
        public void Init(ShieldParameter item)
        {
            List<string> l = new List<string>();
            l.Add("名前 : " + item.ItemName);
            l.Add("種類 : " + ShieldParameter.GetShieldKindName(item.ShieldKind));
            l.Add("品質 : " + ShieldParameter.GetQualityName(item.Quality));
            l.Add("防御 : " + item.ShieldDefense + "  ダメージ軽減 : " + item.DamageReduction);
            l.Add("魔法使用ペナルティ : " + item.UseMagicPenalty);
            // A null annex list adds no lines; otherwise each entry adds one line with its name
            // and details.
            if (item.AnnexList != null)
            {
                foreach (ShieldParameter.ShieldAnnexTypes at in item.AnnexList)
                {
                    l.Add("付加 : " + ShieldParameter.GetAnnexName(at) + " " + ShieldParameter.GetAnnexDetails(at));
                }
            }
            l.Add("必要レベル : " + item.UnderLevel);
            l.Add("価格 : " + item.Price + "G");
            SetDetails(item.ItemName + " の詳細", l);
        }
    }
}
