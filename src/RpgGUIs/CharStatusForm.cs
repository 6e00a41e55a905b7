/*
 * Formats a character's status as text lines for the inherited SetDetails. It covers name, race,
 * class with per-class levels, experience, HP, the eight stats, active conditions, four equipment
 * slots and each skill. The static RaceName and ClassName map enum values to the category display
 * names in SkillParameter, and other forms reuse them for labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタのステータス表示
    /// </summary>
    public class CharStatusForm : DetailsForm
    {
        public CharStatusForm()
        {
        }

        /// <summary>
        /// 表示するキャラクタ(味方でも敵でもよい)
        /// </summary>
        public void Setup(CharStatus cs)
        {
            List<string> l = new List<string>();
            l.Add("名前 : " + cs.CharName);
            l.Add("種族 : " + RaceName(cs.BaseParam.Race));
            l.Add("職業 : " + ClassName(cs.CurrentClass) + "  レベル " + cs.CharLevel);
            l.Add("  (戦士 " + cs.FighterLevel + " / 盗賊 " + cs.ThiefLevel + " / ウィザード " + cs.WizardLevel + " / プリースト " + cs.PriestLevel + ")");
            l.Add("経験値 : " + cs.CharExp + " / " + cs.LevelUpExp);
            l.Add("HP : " + cs.HitPoint + " / " + cs.MaxHitPoint);
            l.Add("筋力 " + cs.Strength + "  敏捷 " + cs.Agility + "  器用 " + cs.Dexterity + "  生命 " + cs.Vitality);
            l.Add("知力 " + cs.Intelligence + "  精神力 " + cs.Spiritual + "  魅力 " + cs.Charisma + "  幸運 " + cs.Luck);
            // Active condition names are joined with trailing spaces. When none is active the line
            // shows 正常.
            string cond = "";
            foreach (ConditionParameter cp in cs.CharCondition.ConditionParams)
            {
                if (cp.IsEnableCondition) cond += cp.ConditionName + " ";
            }
            l.Add("状態 : " + ((cond.Length > 0) ? cond : "正常"));
            l.Add("");
            l.Add("右手 : " + ItemName(cs.WeaponParamMain));
            l.Add("左手 : " + ItemName(cs.WeaponParamLeft));
            l.Add("盾 : " + ItemName(cs.ShieldParam));
            l.Add("鎧 : " + ItemName(cs.ArmorParame));
            l.Add("");
            l.Add("スキル :");
            // Skills appear in the enumeration order of SkillList.Values, one per line through
            // ToString.
            foreach (SkillParameter sp in cs.Skills.SkillList.Values)
            {
                l.Add("  " + sp.ToString());
            }
            SetDetails(cs.CharName + " のステータス", l);
        }

        /// <summary>
        /// An empty slot (null) is shown as なし.
        /// </summary>
        private static string ItemName(ItemParameter itm)
        {
            return (itm == null) ? "なし" : itm.ItemName;
        }

        /// <summary>
        /// 種族の表示名
        /// </summary>
        public static string RaceName(BaseParameter.Races r)
        {
            switch (r)
            {
                case BaseParameter.Races.Human: return SkillParameter.CategoryNameRaceHuman;
                case BaseParameter.Races.Elf: return SkillParameter.CategoryNameRaceElf;
                case BaseParameter.Races.Dwarf: return SkillParameter.CategoryNameRaceDwarf;
                case BaseParameter.Races.Minotaur: return SkillParameter.CategoryNameRaceMinotaur;
            }
            // A race outside the four mapped ones falls back to its enum identifier.
            return r.ToString();
        }

        /// <summary>
        /// 職業の表示名
        /// </summary>
        public static string ClassName(CharStatus.Classes c)
        {
            switch (c)
            {
                case CharStatus.Classes.Fighter: return SkillParameter.CategoryNameClassFighter;
                case CharStatus.Classes.Thief: return SkillParameter.CategoryNameClassThief;
                case CharStatus.Classes.Wizard: return SkillParameter.CategoryNameClassWizard;
                case CharStatus.Classes.Priest: return SkillParameter.CategoryNameClassPriest;
            }
            // A class outside the four levelled ones, likewise, shows its enum identifier.
            return c.ToString();
        }
    }
}
