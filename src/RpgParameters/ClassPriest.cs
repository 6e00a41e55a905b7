/*
 * Defines the priest's spells as six rank lists and turns the priest level into candidate skill
 * lists for level-up handling. Ranks follow a three-level cycle. Rank N is first opened at level
 * 3N-2 by AutoNewLearningSkill, and AutoLevelUpSkill takes its learnable entries at levels 3N-1
 * and 3N. From level 3N-1 on, SelectLearnableSkill also offers it at the choice levels 2, 5, ...,
 * 17. ClassFighter equipment and common skills are mixed in, and all per-character state lives in
 * CharStatus, read through CharSkills predicates.
 */
using System.Collections.Generic;

namespace RpgParameters {
  /// <summary>
  /// 僧侶の特技
  /// </summary>
  public class ClassPriest {
    public ClassPriest() { }

    /// <summary>
    /// The rank lists are public, static and mutable, so every caller shares them. Changing one
    /// changes every helper and level path below that reads it. Rank1 is opened at priest level 1,
    /// and its learnable entries are taken again at levels 2 and 3.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank1 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_Cure1,
        SkillParameter.SkillKinds.Pmgk_EnhanceAttack,
        SkillParameter.SkillKinds.Pmgk_EnhanceDefense,
      };
    /// <summary>
    /// Rank2 is opened at level 4, taken automatically at levels 5 and 6, and offered for selection
    /// from level 5.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank2 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_Cure2,
        SkillParameter.SkillKinds.Pmgk_CureAll1,
        SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll,
        SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll,
        SkillParameter.SkillKinds.Pmgk_EnhanceDamage,
        SkillParameter.SkillKinds.Pmgk_EnhanceDamageReduction,
        SkillParameter.SkillKinds.COMmgk_EnhanceStrength,
        SkillParameter.SkillKinds.COMmgk_EnhanceAgility,
        SkillParameter.SkillKinds.COMmgk_EnhanceDexterity,
        SkillParameter.SkillKinds.COMmgk_EnhanceVitality,
        SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence,
        SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual,
        SkillParameter.SkillKinds.COMmgk_EnhanceCharisma,
        SkillParameter.SkillKinds.COMmgk_EnhanceLuck,
        SkillParameter.SkillKinds.COMmgk_ResistFire,
        SkillParameter.SkillKinds.COMmgk_ResistCold,
        SkillParameter.SkillKinds.COMmgk_ResistMagic,
        SkillParameter.SkillKinds.Pmgk_ParalyzeUndead,
      };
    /// <summary>
    /// Rank3 is opened at level 7, taken automatically at levels 8 and 9, and offered for selection
    /// from level 8.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank3 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_Cure3,
        SkillParameter.SkillKinds.Pmgk_CureAll2,
        SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll,
        SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll,
        SkillParameter.SkillKinds.Pmgk_RemoveCurse,
        SkillParameter.SkillKinds.Pmgk_RemovePoison,
        SkillParameter.SkillKinds.Pmgk_RemoveParalysis,
        SkillParameter.SkillKinds.Pmgk_RemoveDisease,
        SkillParameter.SkillKinds.Pmgk_RemoveStone,
        SkillParameter.SkillKinds.Pmgk_RemoveFear,
        SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll,
        SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll,
        SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy,
        SkillParameter.SkillKinds.COMmgk_ResistFireAll,
        SkillParameter.SkillKinds.COMmgk_ResistColdAll,
        SkillParameter.SkillKinds.COMmgk_ResistMagicAll,
        SkillParameter.SkillKinds.Pmgk_ParalyzeUndeadAll,
        SkillParameter.SkillKinds.Pmgk_ReturnToDust,
      };
    /// <summary>
    /// Rank4 is opened at level 10, taken automatically at levels 11 and 12, and offered for
    /// selection from level 11.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank4 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_CureAll3,
        SkillParameter.SkillKinds.Pmgk_RemoveCurseAll,
        SkillParameter.SkillKinds.Pmgk_RemovePoisonAll,
        SkillParameter.SkillKinds.Pmgk_RemoveParalysisAll,
        SkillParameter.SkillKinds.Pmgk_RemoveDiseaseAll,
        SkillParameter.SkillKinds.Pmgk_RemoveStoneAll,
        SkillParameter.SkillKinds.Pmgk_RemoveFearAll,
        SkillParameter.SkillKinds.Pmgk_RemoveBadConditions,
        SkillParameter.SkillKinds.Pmgk_Raise,
        SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll,
        SkillParameter.SkillKinds.Pmgk_ReturnToDustAll,
        SkillParameter.SkillKinds.Pmgk_PurifySoul,
        SkillParameter.SkillKinds.Pmgk_ParalyzeDemon,
      };
    /// <summary>
    /// Rank5 is opened at level 13, taken automatically at levels 14 and 15, and offered for
    /// selection from level 14.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank5 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll,
        SkillParameter.SkillKinds.Pmgk_PurifySoulAll,
        SkillParameter.SkillKinds.Pmgk_ParalyzeDemonAll,
        SkillParameter.SkillKinds.Pmgk_ReturnToHell,
      };
    /// <summary>
    /// Rank6 is the last rank. It is opened at level 16, taken automatically at levels 17 and 18,
    /// and offered for selection at level 17.
    /// </summary>
    public static List<SkillParameter.SkillKinds> Rank6 = new List<SkillParameter.SkillKinds>() {
        SkillParameter.SkillKinds.Pmgk_ReturnToHellAll,
      };

    /// <summary>
    /// Appends each Rank1 kind that passes CharSkills.IsLevelUpableSkill, in list order. slst is
    /// never cleared, so results add to what the caller already gathered, and a second call adds
    /// the same kinds again. The other LevelUpableRank helpers work the same way on their own rank.
    /// </summary>
    public static void LevelUpableRank1(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank1) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LevelUpableRank2(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank2) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LevelUpableRank3(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank3) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LevelUpableRank4(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank4) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LevelUpableRank5(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank5) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LevelUpableRank6(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank6) {
        if (CharSkills.IsLevelUpableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    /// <summary>
    /// Same pattern filtered by IsNewLearnableSkill. AutoNewLearningSkill calls it at the level
    /// that opens the rank.
    /// </summary>
    public static void NewLearnableRank1(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank1) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void NewLearnableRank2(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank2) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void NewLearnableRank3(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank3) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void NewLearnableRank4(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank4) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void NewLearnableRank5(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank5) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void NewLearnableRank6(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank6) {
        if (CharSkills.IsNewLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    /// <summary>
    /// Same pattern filtered by IsLearnableSkill. AutoLevelUpSkill uses it for one rank at a time,
    /// and AddSelectLearnableSkillPriest uses it for every rank opened so far.
    /// </summary>
    public static void LearnableRank1(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank1) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LearnableRank2(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank2) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LearnableRank3(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank3) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LearnableRank4(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank4) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LearnableRank5(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank5) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }
    public static void LearnableRank6(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      foreach (SkillParameter.SkillKinds kind in Rank6) {
        if (CharSkills.IsLearnableSkill(cs, kind)) { slst.Add(kind); }
      }
    }

    /// <summary>
    /// レベルアップ自動やり直し技の獲得
    /// </summary>
    public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs) {
      List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
      // The level is read once for the spell switch; the later checks read cs.PriestLevel again.
      int lv = cs.PriestLevel;
      switch (lv) {
        // Levels 3N-1 and 3N give only rank N's learnable spells, so level 9 gives Rank3 alone.
        // Levels 1, 4, 7, ..., which open a rank, and every level above 18 add no spells here.
        case 2:
        case 3:
          LearnableRank1(lst, cs);
          break;
        case 5:
        case 6:
          LearnableRank2(lst, cs);
          break;
        case 8:
        case 9:
          LearnableRank3(lst, cs);
          break;
        case 11:
        case 12:
          LearnableRank4(lst, cs);
          break;
        case 14:
        case 15:
          LearnableRank5(lst, cs);
          break;
        case 17:
        case 18:
          LearnableRank6(lst, cs);
          break;
        default:
          break; // 習得できないレベル
      }
      // 戦士の特技
      switch (cs.PriestLevel) {
        // Fighter weapon, armor and shield level-ups come at each level from 1 to 20 that is not a
        // multiple of 3. For example, level 5 gets them together with Rank2, while level 6 gets
        // Rank2 without them. Levels above 20 never get them.
        case 1:
        case 2:
        case 4:
        case 5:
        case 7:
        case 8:
        case 10:
        case 11:
        case 13:
        case 14:
        case 16:
        case 17:
        case 19:
        case 20:
          // ClassFighter appends into the same lst, so spell kinds come first and equipment kinds
          // follow.
          ClassFighter.LevelUpableWeaponSkills(lst, cs);
          ClassFighter.LevelUpableArmorSkills(lst, cs);
          ClassFighter.LevelUpableShieldSkills(lst, cs);
          break;
        default:
          break;
      }
      // 3の倍数レベルで防御ダメージ軽減
      if (((cs.PriestLevel % 3) == 0) &&
        CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) {
        // Only multiples of 3 reach this line, which are the levels the fighter block skips. For
        // example, level 9 can get Rank3 spells plus this skill, but no equipment skills.
        lst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
      }

      // 毎レベル魔法抵抗
      if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) {
        // Checked at every level with no upper bound. At level 25 the switches add nothing, but
        // this skill can still be offered, as can DefenceDamageReduction at 24.
        lst.Add(SkillParameter.SkillKinds.CC_MagicResist);
      }

      return lst;
    }

    /// <summary>
    /// レベルアップで自動的に習得出来る技
    /// </summary>
    public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs) {
      List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
      // Level 1 seeds the base weapon, armor and shield kinds, the two CC skills and new Rank1
      // spells. Levels 4, 7, 10, 13 and 16 open Ranks 2 to 6. Every other level returns an empty
      // list.
      switch (cs.PriestLevel) {
        case 1:
          // Each kind is tested on its own, so a rejected kind is just skipped and the rest keep
          // this line order in lst.
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpStaff)) { lst.Add(SkillParameter.SkillKinds.WpStaff); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpMace)) { lst.Add(SkillParameter.SkillKinds.WpMace); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpClub)) { lst.Add(SkillParameter.SkillKinds.WpClub); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpGreatClub)) { lst.Add(SkillParameter.SkillKinds.WpGreatClub); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpHammer)) { lst.Add(SkillParameter.SkillKinds.WpHammer); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmRobe)) { lst.Add(SkillParameter.SkillKinds.AmRobe); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmCloth)) { lst.Add(SkillParameter.SkillKinds.AmCloth); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmLeather)) { lst.Add(SkillParameter.SkillKinds.AmLeather); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmChain)) { lst.Add(SkillParameter.SkillKinds.AmChain); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmScale)) { lst.Add(SkillParameter.SkillKinds.AmScale); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmPlate)) { lst.Add(SkillParameter.SkillKinds.AmPlate); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.ShdSmall)) { lst.Add(SkillParameter.SkillKinds.ShdSmall); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.ShdLarge)) { lst.Add(SkillParameter.SkillKinds.ShdLarge); }
          // These are the same two kinds that AutoLevelUpSkill later tests with
          // IsLevelUpableSkill.
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) { lst.Add(SkillParameter.SkillKinds.CC_MagicResist); }
          if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) { lst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction); }
          NewLearnableRank1(lst, cs);
          break;
        case 4:
          NewLearnableRank2(lst, cs);
          break;
        case 7:
          NewLearnableRank3(lst, cs);
          break;
        case 10:
          NewLearnableRank4(lst, cs);
          break;
        case 13:
          NewLearnableRank5(lst, cs);
          break;
        case 16:
          NewLearnableRank6(lst, cs);
          break;
        default:
          break;
      }
      return lst;
    }

    /// <summary>
    /// 選んで習得する技
    /// </summary>
    public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs) {
      List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
      // Choices happen only at levels 2, 5, 8, 11, 14 and 17, the first of each rank's two
      // automatic levels. Any other level, including all above 17, returns an empty list.
      switch (cs.PriestLevel) {
        case 2:
        case 5:
        case 8:
        case 11:
        case 14:
        case 17:
          // Both calls append to the same list, priest entries first and ClassFighter common
          // entries after them.
          AddSelectLearnableSkillPriest(lst, cs);
          ClassFighter.AddSelectLearnableSkillCommon(lst, cs);
          break;
        default:
          break;
      }
      return lst;

    }

    /// <summary>
    /// Adds three CP stat options, then the learnable spells of every rank opened so far, in rank
    /// order.
    /// </summary>
    public static void AddSelectLearnableSkillPriest(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
      // HP最大
      if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CP_HitPoint)) { slst.Add(SkillParameter.SkillKinds.CP_HitPoint); }
      // 魔力
      if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CP_Spiritual)) { slst.Add(SkillParameter.SkillKinds.CP_Spiritual); }
      // 回復量
      if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CP_EnhanceMagicCure)) { slst.Add(SkillParameter.SkillKinds.CP_EnhanceMagicCure); }
      // 魔法を習得する
      if (cs.PriestLevel > 1) { LearnableRank1(slst, cs); }
      // The chain includes rank N once the level exceeds 3N-2, the level that opened it. For
      // example, level 8 passes >1, >4 and >7 and gathers Ranks 1 to 3, while AutoLevelUpSkill at
      // level 8 takes Rank3 only.
      if (cs.PriestLevel > 4) { LearnableRank2(slst, cs); }
      if (cs.PriestLevel > 7) { LearnableRank3(slst, cs); }
      if (cs.PriestLevel > 10) { LearnableRank4(slst, cs); }
      if (cs.PriestLevel > 13) { LearnableRank5(slst, cs); }
      if (cs.PriestLevel > 16) { LearnableRank6(slst, cs); }
    }
  }
}
