/*
 * Builds the text lines that describe one weapon and passes them to the inherited SetDetails, with
 * a title made from the weapon's name. The order is name, kind, quality, hit, damage range,
 * critical, weight, one line per annex, required level and price.
 */
using System;
using System.Collections.Generic;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 武器の詳細
    /// </summary>
    public class WeaponDetailsForm : DetailsForm
    {
        public WeaponDetailsForm()
        {
        }

        /// <summary>
        /// 表示する武器
        /// </summary>
        public void Init(WeaponParameter item)
        {
            List<string> l = new List<string>();
            l.Add("名前 : " + item.ItemName);
            // A two-handed weapon gets a suffix after its kind name; any other weapon gets nothing
            // appended.
            l.Add("種類 : " + WeaponParameter.GetWeaponKindName(item.WeaponKind) + (item.IsTwoHanded ? " (両手)" : ""));
            l.Add("品質 : " + WeaponParameter.GetQualityName(item.Quality));
            l.Add("命中 : " + item.AttackHit);
            l.Add("ダメージ : " + item.MinDamage + "～" + item.MaxDamage);
            // The probability is shown first and then the multiplier, so 5 and 2 give "5% x2".
            l.Add("クリティカル : " + item.CriticalProbability + "% x" + item.CriticalRate);
            l.Add("重さ : " + item.WeightRank);
            if (item.AnnexList != null)
            {
                foreach (WeaponParameter.WeaponAnnexTypes at in item.AnnexList)
                {
                    l.Add("付加 : " + WeaponParameter.GetWeaponAnnexName(at) + " " + WeaponParameter.GetWeaponAnnexDetails(at));
                }
            }
            l.Add("必要レベル : " + item.UnderLevel);
            l.Add("価格 : " + item.Price + "G");
            SetDetails(item.ItemName + " の詳細", l);
        }
    }
}
