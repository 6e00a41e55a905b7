/*
 * Gathers, for a fighter character, the skill kinds that qualify under three tests asked of
 * CharSkills for each kind: level-up, new learning and learning. Per-category helpers scan enum
 * ranges for weapons, armor and shields and append the hits to a list the caller supplies. The
 * Auto and Select methods create a list, call those helpers in weapon, armor, shield order, then
 * add special kinds chosen by cs.FighterLevel. All members are static and keep no state between
 * calls.
 */
using System.Collections.Generic;

namespace RpgParameters {
    public class ClassFighter {

        /// <summary>
        /// Has nothing to set up; every method is static, so callers need no instance to use them.
        /// </summary>
        public ClassFighter() {
        }

        // Level up 可能なスキルリストの取得
        public static void LevelUpableWeaponSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // Steps through every enum value from WpDagger to WpGreatCrossBow inclusive, so any
            // kind whose number lies between them counts as a weapon. Matches are appended, so
            // entries already in slst stay; a null slst throws only once a kind qualifies and Add
            // is reached.
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.WpDagger; k <= SkillParameter.SkillKinds.WpGreatCrossBow; k++) {
                if (CharSkills.IsLevelUpableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void LevelUpableArmorSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // Same inclusive scan and level-up test over the armor range, AmRobe through AmPlate.
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.AmRobe; k <= SkillParameter.SkillKinds.AmPlate; k++) {
                if (CharSkills.IsLevelUpableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void LevelUpableShieldSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // Same inclusive scan and level-up test over the shield range, ShdSmall through
            // ShdLarge.
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.ShdSmall; k <= SkillParameter.SkillKinds.ShdLarge; k++) {
                if (CharSkills.IsLevelUpableSkill(cs, k))
                    slst.Add(k);
            }
        }
        // New Learn スキルリストの取得
        public static void NewLearnableWeaponSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // The new-learn helpers scan the same three ranges as the level-up ones and differ
            // only in calling IsNewLearnableSkill.
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.WpDagger; k <= SkillParameter.SkillKinds.WpGreatCrossBow; k++) {
                if (CharSkills.IsNewLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void NewLearnableArmorSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.AmRobe; k <= SkillParameter.SkillKinds.AmPlate; k++) {
                if (CharSkills.IsNewLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void NewLearnableShieldSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.ShdSmall; k <= SkillParameter.SkillKinds.ShdLarge; k++) {
                if (CharSkills.IsNewLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        // Learn スキルリストの取得
        public static void LearnableWeaponSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // The learn helpers scan the same ranges again, using IsLearnableSkill as the test.
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.WpDagger; k <= SkillParameter.SkillKinds.WpGreatCrossBow; k++) {
                if (CharSkills.IsLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void LearnableArmorSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.AmRobe; k <= SkillParameter.SkillKinds.AmPlate; k++) {
                if (CharSkills.IsLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        public static void LearnableShieldSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            for (SkillParameter.SkillKinds k = SkillParameter.SkillKinds.ShdSmall; k <= SkillParameter.SkillKinds.ShdLarge; k++) {
                if (CharSkills.IsLearnableSkill(cs, k))
                    slst.Add(k);
            }
        }
        
        // 自動 Level Up リストの取得
        public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs) {
            // A fresh list on each call, so results from earlier calls never carry over.
            List<SkillParameter.SkillKinds> slst = new List<SkillParameter.SkillKinds>();
            LevelUpableWeaponSkills(slst, cs);
            LevelUpableArmorSkills(slst, cs);
            LevelUpableShieldSkills(slst, cs);
            // Defence damage reduction is offered only on even fighter levels: level 4 gives 4 % 2
            // == 0 and is checked, while level 5 skips this step.
            if(cs.FighterLevel %2 == 0) { 
                if(CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) { 
                    slst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction); }}
            // Magic resist is offered every third level from 2 through 20. Level 8 matches both
            // this case and the even-level check above, so both kinds can be added; level 23
            // matches no case and adds nothing here.
            switch (cs.FighterLevel) {
                case 2:
                case 5:
                case 8:
                case 11:
                case 14:
                case 17:
                case 20:
                    if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) {
                        slst.Add(SkillParameter.SkillKinds.CC_MagicResist); }
                    break; }
            // Returns an empty list rather than null when nothing qualifies.
            return slst; 
        }

        // 自動 New Learn リストの取得
        // レベル1のみ基本的な武器防具盾、ダメージ耐性（物理）
        public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs) {
            List<SkillParameter.SkillKinds> slst = new List<SkillParameter.SkillKinds>();
            int lvl = cs.FighterLevel;
            // Only level 1 gets automatic new skills; any other level returns an empty list, not
            // null, so callers can iterate without a check.
            if (lvl == 1) {
                NewLearnableWeaponSkills(slst, cs);
                NewLearnableArmorSkills(slst, cs);
                NewLearnableShieldSkills(slst, cs);
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) {
                    slst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction); } }
            return slst;
        }

        // 毎レベル選択式 Learn リストの取得
        public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs) {
            // Returns null instead of an empty list on even levels. For level 2, 3 % 2 is 1, so
            // the result is null; for level 3, 4 % 2 is 0 and the list is built. Callers must
            // check for null here, unlike with the Auto methods.
            if ((cs.FighterLevel + 1) % 2 != 0)
                return null;
            List<SkillParameter.SkillKinds> slst = new List<SkillParameter.SkillKinds>();
            // Learn スキルの追加
            LearnableWeaponSkills(slst, cs);
            LearnableArmorSkills(slst, cs);
            LearnableShieldSkills(slst, cs);
            // 追加可能な戦士特殊スキルと共通特殊スキルを追加する
            AddSelectLearnableSkillFighter(slst, cs);
            AddSelectLearnableSkillCommon(slst, cs);

            return slst;
        }

        // 戦士独自スキルや共通スキルで追加可能なスキルを追加する
        public static void AddSelectLearnableSkillFighter(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            // Each fighter-only kind is tested and appended in the order written here, so the list
            // order follows these checks and does not depend on enum values.
            if(CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_HitPoint))
                slst.Add(SkillParameter.SkillKinds.CF_HitPoint);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_Strength))
                slst.Add(SkillParameter.SkillKinds.CF_Strength);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_AttackSwapStr))
                slst.Add(SkillParameter.SkillKinds.CF_AttackSwapStr);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr))
                slst.Add(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_TwoHandedFighting))
                slst.Add(SkillParameter.SkillKinds.CF_TwoHandedFighting);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_TwoWeaponFighting))
                slst.Add(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_ShieldDamageReduction))
                slst.Add(SkillParameter.SkillKinds.CF_ShieldDamageReduction);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_Evasion))
                slst.Add(SkillParameter.SkillKinds.CF_Evasion);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_Parry))
                slst.Add(SkillParameter.SkillKinds.CF_Parry);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CriticalProbability))
                slst.Add(SkillParameter.SkillKinds.CF_CriticalProbability);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CriticalRate))
                slst.Add(SkillParameter.SkillKinds.CF_CriticalRate);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CombinationAttack))
                slst.Add(SkillParameter.SkillKinds.CF_CombinationAttack);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CounterAttack))
                slst.Add(SkillParameter.SkillKinds.CF_CounterAttack);
        }

        /// <summary>
        /// SelectLearnableSkill calls this after the fighter kinds, so common kinds come last in
        /// its list. CC_MagicResist and CC_DefenceDamageReduction can also come from
        /// AutoLevelUpSkill, which uses the level-up test rather than this learn test.
        /// </summary>
        public static void AddSelectLearnableSkillCommon(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_AntiImpediment))
                slst.Add(SkillParameter.SkillKinds.CC_AntiImpediment);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_Forestalling))
                slst.Add(SkillParameter.SkillKinds.CC_Forestalling);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_Impediment))
                slst.Add(SkillParameter.SkillKinds.CC_Impediment);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist))
                slst.Add(SkillParameter.SkillKinds.CC_MagicResist);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction))
                slst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
        }

    }
}
