/*
 * Builds the text lines for a potion's details and hands them, with a title, to SetDetails of the
 * DetailsForm base.
 */
using System;
using System.Collections.Generic;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 薬の詳細
    /// </summary>
    public class PotionDetailsForm : DetailsForm
    {
        public PotionDetailsForm()
        {
        }

        /// <summary>
        /// 表示する薬
        /// </summary>
        public void Init(PotionParameter item)
        {
            List<string> l = new List<string>();
            l.Add("名前 : " + item.ItemName);
            // Line feeds in the effect text become Environment.NewLine, so a multi-line effect
            // keeps its breaks.
            l.Add("効果 : " + item.PotionDetails.Replace("\n", Environment.NewLine));
            l.Add("使用 : " + (item.IsUsableCamp ? "キャンプ・戦闘" : "戦闘"));
            l.Add("必要レベル : " + item.UnderLevel);
            l.Add("価格 : " + item.Price + "G");
            SetDetails(item.ItemName + " の詳細", l);
        }
    }
}
