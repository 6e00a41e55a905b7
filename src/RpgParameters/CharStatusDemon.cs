/*
 * Builds and runs demon-type monsters. CreateBpDemon supplies level-scaled base parameters.
 * CreateDemon combines them with skills raised once per level, a claw weapon whose hit callback
 * points back at the new demon's HitSpecial, and a spell list chosen by level band. The overrides
 * then shape combat: some conditions are switched off, magic resistance comes from Spiritual plus
 * the magic-resist skill, and both magic modifiers come from Charisma. Tactics picks one action
 * per turn, preferring missing buffs over attacks, and it only casts spells found in the list
 * CreateDemon filled.
 */
using System;

namespace RpgParameters
{
    public class CharStatusDemon : CharStatusMonster
    {
        public CharStatusDemon()
            : base()
        {
        }

        /// <summary>
        /// Strength grows by 1 per level and Agility and Charisma by 2, while the rest stay fixed;
        /// at lvl 10 this gives Strength 60, Agility 90 and Charisma 90, and Charisma feeds both
        /// magic modifiers below.
        /// </summary>
        public static BaseParameter CreateBpDemon(int lvl)
        {
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Demon;
            bp.Strength = 50 + lvl;
            bp.Agility = 70 + lvl * 2;
            bp.Dexterity = 50;
            bp.Vitality = 70;
            bp.Intelligence = 50;
            bp.Spiritual = 30;
            bp.Charisma = 70 + lvl * 2;
            bp.Luck = 50;

            return bp;
        }

        public static CharStatus CreateDemon(int lvl)
        {
            CharStatusDemon cs = new CharStatusDemon();
            BaseParameter bp = CreateBpDemon(lvl);

            cs.SetupCondition();
            cs.SetupAction();
            cs.SetupEnemyParam(70, lvl, 5, 5);
            // The skill list is created and the base parameters assigned before SkillInitialSet
            // and the SetSkill calls below, which all work on this list.
            cs.Skills.Create();
            cs.CurrentClass = CharStatus.Classes.Unknown;
            cs.UnknownLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();

            // Claw and magic resist are set once here, and the loop below raises them further.
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpClaw, cs);

            cs.Skills.SetSkill(SkillParameter.SkillKinds.CC_MagicResist, cs);

            cs.SkillLevelUp(lvl);
            // Each level from 2 up raises the claw and magic-resist skills once, and lvl 1 skips
            // the loop. For lvl 5, i runs from 2 to 5: four raises each for claw and magic resist,
            // evasion at i = 2 and 4, MagicShot at 2 and 3, and ForceMissile at 4 and 5.
            for (int i = 2; i <= lvl; ++i)
            {
                cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpClaw, cs);

                cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, cs);

                // Evasion is raised only on even i, so lvl 6 gets three raises (i = 2, 4, 6).
                if (i % 2 == 0)
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, cs);
                // Magic skills come in bands of three levels. 2-3 raises MagicShot, 4-6
                // ForceMissile, 7-9 Mirage and the three resists, 10-12 the attack spells and the
                // All resists, and 13-15 Death and Brainwash. Values of i above 15 raise no magic
                // skill, so higher-level demons keep what earlier iterations gave them.
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_MagicShot, cs);
                        break;
                    case 4:
                    case 5:
                    case 6:
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_ForceMissile, cs);
                        break;
                    case 7:
                    case 8:
                    case 9:
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_Mirage, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistFire, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistCold, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistMagic, cs);
                        break;
                    case 10:
                    case 11:
                    case 12:
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_DustStrom, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_PsychoDominate, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Curse, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistFireAll, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistColdAll, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.COMmgk_ResistMagicAll, cs);
                        break;
                    case 13:
                    case 14:
                    case 15:
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Death, cs);
                        cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_Brainwash, cs);
                        break;
                    default:
                        break;
                }
            }

            // 装備品
            WeaponParamSpecialized wpr = new WeaponParamSpecialized();
            wpr.ItemName = "爪";
            wpr.WeaponKind = WeaponParameter.WeaponKinds.Claw;
            wpr.AttackHit = 10;
            wpr.MinDamage = 2;
            wpr.MaxDamage = 8;
            wpr.CriticalProbability = 5;
            wpr.CriticalRate = 2;
            wpr.WeightRank = 1;
            // The callback is bound to this demon instance, so HitSpecial reads this demon's
            // CharLevel rather than the attacker argument it is passed.
            wpr.HittedFunk = new WeaponParamSpecialized.AttackHitted(cs.HitSpecial);
            ArmorParameter arm = null;
            ShieldParameter shi = null;
            cs.WeaponParamMain = wpr;
            cs.ArmorParame = arm;
            cs.ShieldParam = shi;

            // This calls the override below, which disables four condition kinds for the demon.
            cs.UpdateConditionAvailable();
            cs.Recovery();

            // The level picks which spells go into SetMagics, the list Tactics checks before
            // casting. The lists are not cumulative: lvl 3 gets only MagicShot, while lvl 7-9
            // drops MagicShot and holds ForceMissile, Mirage and the fire and cold resists. Levels
            // 16-18 and 19-20 get the same ten spells, and any lvl outside 1-20 adds none.
            switch (lvl)
            {
                // Ｌｖ１
                case 1:
                case 2:
                case 3:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicShot);
                    break;
                // Ｌｖ２
                case 4:
                case 5:
                case 6:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicShot);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    break;
                // Ｌｖ３
                case 7:
                case 8:
                case 9:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Mirage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    break;
                // Ｌｖ４
                case 10:
                case 11:
                case 12:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_PsychoDominate);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagic);
                    break;
                // Ｌｖ５
                case 13:
                case 14:
                case 15:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_PsychoDominate);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Mirage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
                    break;
                // Ｌｖ６
                case 16:
                case 17:
                case 18:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Nmgk_Death);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Brainwash);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_PsychoDominate);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Mirage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagic);
                    break;
                case 19:
                case 20:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Nmgk_Death);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Brainwash);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_PsychoDominate);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Mirage);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagic);
                    break;
            }

            return cs;
        }

        /// <summary>
        /// Replaces the base version without calling it and marks Disease, Fear, Poison and Undead
        /// as unavailable for this demon; no other condition kind is touched here.
        /// </summary>
        public override void UpdateConditionAvailable()
        {
            CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
            CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
            CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
            CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead).IsAvailable = false;
        }

        /// <summary>
        /// A demon with Spiritual 0 or below has no magic resistance at all. Otherwise the result
        /// is the CC_MagicResist skill value plus half of Spiritual plus 50; Spiritual 31 and a
        /// skill value of 10 give 10 + 15 + 50 = 75.
        /// </summary>
        public override int GetMagicResist(RpgLogger log = null)
        {
            // 精神力がＺＥＲＯならば魔法抵抗もゼロ
            if (this.Spiritual <= 0)
            {
                if (log != null)
                    log.AddLineDetails("(魔法抵抗 = 0)");
                return 0;
            }
            // 魔法防御のスキル
            int mod = 0;
            // If GetLearnedSkill returns null, the skill bonus stays at 0; a found skill is cast
            // to SkillParamMagicResistance to read its value.
            SkillParameter skp = this.Skills.GetLearnedSkill(SkillParameter.SkillKinds.CC_MagicResist);
            if (skp != null)
            {
                SkillParamMagicResistance mr = (SkillParamMagicResistance)skp;
                mod = mr.MagicResist();
            }
            // 魔法耐性
            int resist_sp = this.Spiritual / 2;
            int rank = mod + resist_sp;
            return rank + 50;
        }

        /// <summary>
        /// With is_native the value comes from the stored base parameter's Charisma, otherwise from
        /// the Charisma property. GetPriestMagicMod below returns the same values, so both kinds of
        /// magic scale with Charisma for demons.
        /// </summary>
        public override int GetWizardMagicMod(bool is_native = false)
        {
            if (is_native == true)
            {
                return this.base_param.Charisma;
            }
            else
            {
                return this.Charisma;
            }
        }

        public override int GetPriestMagicMod(bool is_native = false)
        {
            if (is_native == true)
            {
                return this.base_param.Charisma;
            }
            else
            {
                return this.Charisma;
            }
        }

        /// <summary>
        /// Chooses one action per turn, trying steps in a fixed order and returning at the first
        /// one that sets an action. Each rnd.Next(n) == 0 check passes with a chance of 1 in n, and
        /// a step whose spell is missing from SetMagics or not usable falls through to the next
        /// step. The order is: a 1 in 20 move forward, missing cold, fire and magic resists,
        /// Mirage, physical reflection, a half-chance magic attack, a plain attack, and finally
        /// magic or defence when no target is found.
        /// </summary>
        public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd)
        {
            if (rnd.Next(20) == 0)
            {
                FightActions.SetActionMoveForward();
                return;
            }
            // A resist value of 0 is treated as the buff being absent. The plain spell is tried
            // before its All version, and each only if it is in SetMagics and IsUsable allows it.
            if (ConditionParamResistCold.GetResistCold(this) == 0)
            {
                if (rnd.Next(2) == 0)
                {
                    // コンディション無し
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistCold) == true)
                    {
                        // The skill is looked up in SkillList by the same kind and cast to
                        // SkillParamMagic before IsUsable is checked.
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistCold];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistColdAll) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistColdAll];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                }
            }
            if (ConditionParamResistFire.GetResistFire(this) == 0)
            {
                if (rnd.Next(2) == 0)
                {
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistFire) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistFire];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistFireAll) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistFireAll];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                }
            }
            if (ConditionParamResistMagic.GetResistMagic(this) == 0)
            {
                if (rnd.Next(2) == 0)
                {
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistMagic) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistMagic];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.COMmgk_ResistMagicAll) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.COMmgk_ResistMagicAll];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                }
            }
            // Mirage and the physical reflection are each recast only when their condition is not
            // active, with a 1 in 4 chance per turn.
            if (ConditionParamMirage.GetCondition(this).IsEnableCondition == false)
            {
                if (rnd.Next(4) == 0)
                {
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.Wmgk_Mirage) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.Wmgk_Mirage];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                }
            }
            if (ConditionParamReflectionPhysical.GetCondition(this).IsEnableCondition == false)
            {
                if (rnd.Next(4) == 0)
                {
                    if (this.CharMagics.SetMagics.Contains(SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage) == true)
                    {
                        SkillParamMagic snaCom = (SkillParamMagic)this.Skills.SkillList[SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage];
                        if (snaCom.IsUsable(this))
                        {
                            FightActions.SetActionMagic(snaCom, this);
                            return;
                        }
                    }
                }
            }
            // Half of the turns that reach this point try a magic attack first; if
            // TacticsMagicAttack returns false, the demon falls back to a normal attack.
            if (rnd.Next(2) == 0)
                if (TacticsMagicAttack(this, other_grp, rnd) == true)
                    return;

            // 攻撃する対象（相手グループ）
            CharStatus atk_cs = TacticsAttackSelectRandom(other_grp, rnd);
            if (atk_cs != null)
            {
                FightActions.SetActionAttack(atk_cs);
                return;
            }
            else
            {
                // 攻撃する対象がいない場合、守備態勢
                if (TacticsMagicAttack(this, other_grp, rnd) == true)
                    return;
                FightActions.SetActionDefence();
                return;
            }
        }

        /// <summary>
        /// Bound as the claw's HittedFunk in CreateDemon. One of five effects is picked at random,
        /// and a line is logged only when the condition was actually applied and a logger was
        /// passed.
        /// </summary>
        public void HitSpecial(CharStatus cs_atk, CharStatus cs_def, bool is_critical, Random rnd, RpgLogger log)
        {
            // The difficulty passed to paralysis, poison and disease grows with the demon's level;
            // level 5 gives 5 * 20 = 100.
            int dice = this.CharLevel * 20;

            // rnd.Next(5) yields 0 to 4 with equal weight, so each effect has a 1 in 5 chance per
            // call.
            switch (rnd.Next(5))
            {
                case 0:
                    if (ConditionParamParalysis.SetParalysis(cs_def, dice) == true)
                    {
                        if (log != null)
                        {
                            log.AddLine(cs_def.CharName + "は麻痺した");
                            log.AddLineDetails("(難易度 = " + dice.ToString() + ")");
                        }
                    }
                    break;
                case 1:
                    if (ConditionParamPoison.SetPoison(cs_def, dice) == true)
                    {
                        if (log != null)
                        {
                            log.AddLine(cs_def.CharName + "は毒を受けた");
                            log.AddLineDetails("(難易度 = " + dice.ToString() + ")");
                        }
                    }
                    break;
                case 2:
                    // Curse takes no difficulty value, unlike the other effects.
                    if (ConditionParamCurse.SetCurse(cs_def) == true)
                    {
                        if (log != null)
                            log.AddLine(cs_def.CharName + "は呪いを受けた");
                    }
                    break;
                case 3:
                    if (ConditionParamDisease.SetDisease(cs_def, dice) == true)
                    {
                        if (log != null)
                            log.AddLine(cs_def.CharName + "は病気になった");
                    }
                    break;
                case 4:
                default:
                    // Fear takes the demon's CharLevel for both of its numeric arguments.
                    if (ConditionParamFear.SetFear(cs_def, this.CharLevel, this.CharLevel) == true)
                    {
                        if (log != null)
                            log.AddLine(cs_def.CharName + "は恐怖した");
                    }
                    break;
            }
        }
    }
}
