/*
 * Holds one character's full set of condition records (ailments, buffs, resistances, control
 * effects, death and undeath) in a list and answers rule questions from it. Create must run first
 * to fill the list. GetCondition then maps a kind to its record by casting the ConditionKinds
 * value to a list index, so every query, reset and modifier method depends on the list order
 * matching the enum order. Grouped queries scan fixed sets of kinds, reset methods clear chosen
 * records through a CharStatus, and the Get...Mod methods sum per-condition percent adjustments
 * for one stat each. UpdateTurn advances every record once per turn, and Clone deep-copies the
 * list record by record.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
    //デバフ・状態異常。特殊攻撃効果。パラメータの増減。
    public class CharConditions : ICloneable
    {
        //状態ごとの個別パラメータ
        protected List<ConditionParameter> condition_params;

        /// <summary>
        /// Leaves condition_params null. Call Create, or get an instance through Clone, before any
        /// query; otherwise GetCondition and every method built on it throw a
        /// NullReferenceException.
        /// </summary>
        public CharConditions()
        {
        }

        /// <summary>
        /// Exposes the live list itself, not a copy. A caller that adds, removes or reorders
        /// entries breaks the index mapping that GetCondition relies on.
        /// </summary>
        public List<ConditionParameter> ConditionParams
        {
            get
            {
                return condition_params;
            }
        }

        //死亡か
        public bool IsDead
        {
            get
            {
                // The result is just the Dead record's enabled flag, so it does not look at
                // HitPoint at all.
                ConditionParameter cond_par = GetCondition(ConditionParameter.ConditionKinds.Dead);
                if (cond_par.IsEnableCondition)
                {
                    //死亡
                    return true;
                }
                return false;
            }
        }

        //不死者(しかし死んでる)
        public bool IsUndead
        {
            get
            {
                // Undead is tracked separately from Dead, so a character can report IsUndead
                // without IsDead.
                ConditionParameter cond_par =
                    GetCondition(ConditionParameter.ConditionKinds.Undead);
                if (cond_par.IsEnableCondition)
                {
                    return true;
                }
                return false;
            }
        }

        //! 状態の作成
        public void Create()
        {
            // Records are appended in the same order as the ConditionKinds values because
            // GetCondition uses (int)kind as the list index. Inserting or reordering an entry here
            // without the same change in the enum makes lookups return the wrong record and breaks
            // the casts in IsActionable and the modifier methods. The capacity argument only
            // preallocates.
            condition_params = new List<ConditionParameter>(ConditionParameter.NumConditionKinds);
            condition_params.Add(new ConditionParamFear());
            condition_params.Add(new ConditionParamPoison());
            condition_params.Add(new ConditionParamDisease());
            condition_params.Add(new ConditionParamTiredness());
            condition_params.Add(new ConditionParamCurse());

            condition_params.Add(new ConditionParamSleep());
            condition_params.Add(new ConditionParamParalysis());
            condition_params.Add(new ConditionParamStone());

            condition_params.Add(new ConditionParamFlaming());
            condition_params.Add(new ConditionParamFreezing());

            condition_params.Add(new ConditionParamResistFire());
            condition_params.Add(new ConditionParamResistCold());
            condition_params.Add(new ConditionParamResistMagic());
            condition_params.Add(new ConditionParamResistNegativeEnergy());

            condition_params.Add(new ConditionParamEnchantFire());
            condition_params.Add(new ConditionParamEnchantCold());

            // One ConditionParamEnhance class serves all twelve enhance kinds (four combat values,
            // then eight stats). The kind passed in tells each instance which value it boosts.
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceAttack));
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceDefense));
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceDamage));
            condition_params.Add(
                new ConditionParamEnhance(
                    ConditionParameter.ConditionKinds.EnhanceDamageReduction));

            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceStrength));
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceAgility));
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceDexterity));
            condition_params.Add(
                new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceVitality));
            condition_params.Add(
                 new ConditionParamEnhance(
                     ConditionParameter.ConditionKinds.EnhanceIntelligence));
            condition_params.Add(
                 new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceSpiritual));
            condition_params.Add(
                 new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceCharisma));
            condition_params.Add(
                 new ConditionParamEnhance(ConditionParameter.ConditionKinds.EnhanceLuck));

            // Likewise, one ConditionParamStatusDamage class serves the eight stat-damage kinds,
            // told apart by the kind argument.
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageStrength));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageAgility));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageDexterity));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageVitality));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageIntelligence));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageSpiritual));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageCharisma));
            condition_params.Add(new ConditionParamStatusDamage(
                ConditionParameter.ConditionKinds.StatusDamageLuck));

            condition_params.Add(new ConditionParamLowVisibility());
            condition_params.Add(new ConditionParamBlindness());
            condition_params.Add(new ConditionParamResistLowVisibility());
            condition_params.Add(new ConditionParamResistBlindness());

            condition_params.Add(new ConditionParamReflectionPhysical());
            condition_params.Add(new ConditionParamMirage());

            condition_params.Add(new ConditionParamCharm());
            condition_params.Add(new ConditionParamDominated());
            condition_params.Add(new ConditionParamBrainwashing());
            condition_params.Add(new ConditionParamLich());
            condition_params.Add(new ConditionParamBerserk());

            // Dead and Undead are added last, matching their enum positions. SetConditionDead's
            // exclusion list finds Dead by that same index.
            condition_params.Add(new ConditionParamDead());
            condition_params.Add(new ConditionParamUndead());
        }


        //指定の状態
        public ConditionParameter GetCondition(ConditionParameter.ConditionKinds ck)
        {
            // There is no range check. A kind whose value is not below the list's Count throws
            // ArgumentOutOfRangeException, and a list filled out of enum order silently returns
            // another kind's record.
            int index = (int)ck;
            return condition_params[index];
        }

        //! 異常
        public bool IsAbnormal()
        {
            // Returns true on the first enabled ailment found; the checking order changes only how
            // many records are read, not the result. The set is Fear, Poison, Disease, Tiredness,
            // Curse, Flaming, Freezing at any level, all eight stat-damage kinds, LowVisibility
            // and Blindness. Sleep, Paralysis, Stone, Charm, control, Dead and Undead are not
            // counted here.
            ConditionParameter cond_par = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Poison);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Tiredness);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Curse);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }

            cond_par = GetCondition(ConditionParameter.ConditionKinds.Flaming);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Freezing);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }

            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageAgility);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageCharisma);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageDexterity);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageIntelligence);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageLuck);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageSpiritual);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageStrength);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.StatusDamageVitality);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }

            cond_par = GetCondition(ConditionParameter.ConditionKinds.LowVisibility);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Blindness);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }

            return false;
        }

        //! パーティメンバーが行動できるか
        public bool IsActionable(CharStatus cs)
        {
            // Dead is checked first, so a dead character is refused before any other record is
            // read. Paralysis, Stone or Sleep each block action outright.
            ConditionParameter cond_par = GetCondition(ConditionParameter.ConditionKinds.Dead);
            if (cond_par.IsEnableCondition)
            {
                return false;
            }

            cond_par = GetCondition(ConditionParameter.ConditionKinds.Paralysis);
            if (cond_par.IsEnableCondition)
            {
                return false;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Stone);
            if (cond_par.IsEnableCondition)
            {
                return false;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Sleep);
            if (cond_par.IsEnableCondition)
            {
                return false;
            }
            // Freezing blocks action only at the full Freezing level; a Chilled character can
            // still act. The cast depends on the Freezing slot holding a ConditionParamFreezing,
            // as Create puts it there.
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Freezing);
            if (cond_par.IsEnableCondition)
            {
                ConditionParamFreezing c = (ConditionParamFreezing)cond_par;
                if (c.FreezeLvl == ConditionParamFreezing.FreezingLevels.Freezing)
                {
                    return false;
                }
            }
            // Fear blocks only when its level is strictly above the character's Spiritual value.
            // For example, FearLevel 12 against Spiritual 10 blocks, while 10 against 10 does not.
            // cs is read only here.
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond_par.IsEnableCondition)
            {
                ConditionParamFear f = (ConditionParamFear)cond_par;
                if (f.FearLevel > cs.Spiritual)
                {
                    return false;
                }
            }
            // Charm blocks action, but Dominated and Brainwashing do not. Those two are reported
            // by IsEnemyControl instead.
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Charm);
            if (cond_par.IsEnableCondition)
            {
                return false;
            }

            return true;
        }

        //! 操られているか
        public bool IsEnemyControl()
        {
            // True when Dominated or Brainwashing is on. Charm is not included here, although
            // ResetEnemyControl clears it together with these two.
            ConditionParameter cond_par = GetCondition(ConditionParameter.ConditionKinds.Dominated);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            cond_par = GetCondition(ConditionParameter.ConditionKinds.Brainwashing);
            if (cond_par.IsEnableCondition)
            {
                return true;
            }
            return false;
        }
        //! 強化によるエンチャント・バフ
        public bool IsEnhance()
        {
            // True if either enchant kind or any of the twelve enhance kinds is enabled. The
            // resistance buffs are reported separately by IsResist.
            ConditionParameter enh = GetCondition(ConditionParameter.ConditionKinds.EnchantCold);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnchantFire);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceAttack);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceDamage);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceDefense);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceDamageReduction);
            if (enh.IsEnableCondition)
            {
                return true;
            }

            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceAgility);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceCharisma);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceDexterity);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceIntelligence);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceLuck);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceSpiritual);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceStrength);
            if (enh.IsEnableCondition)
            {
                return true;
            }
            enh = GetCondition(ConditionParameter.ConditionKinds.EnhanceVitality);
            if (enh.IsEnableCondition)
            {
                return true;
            }

            return false;
        }
        //! 抵抗によるエンチャント・バフ
        public bool IsResist()
        {
            // Covers the six resistance kinds: blindness, cold, fire, low visibility, magic and
            // negative energy.
            ConditionParameter resist = GetCondition(
                ConditionParameter.ConditionKinds.ResistBlindness);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            resist = GetCondition(ConditionParameter.ConditionKinds.ResistCold);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            resist = GetCondition(ConditionParameter.ConditionKinds.ResistFire);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            resist = GetCondition(ConditionParameter.ConditionKinds.ResistLowVisibility);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            resist = GetCondition(ConditionParameter.ConditionKinds.ResistMagic);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            resist = GetCondition(ConditionParameter.ConditionKinds.ResistNegativeEnergy);
            if (resist.IsEnableCondition)
            {
                return true;
            }
            return false;
        }

        //操られているかの、リセット
        public void ResetEnemyControl(CharStatus cs)
        {
            // Clears Charm, Dominated and Brainwashing one after another, each through its own
            // record's ResetCondition with the same CharStatus.
            ConditionParameter charm = GetCondition(ConditionParameter.ConditionKinds.Charm);
            charm.ResetCondition(cs);

            ConditionParameter dmnt = GetCondition(ConditionParameter.ConditionKinds.Dominated);
            dmnt.ResetCondition(cs);

            ConditionParameter bw = GetCondition(ConditionParameter.ConditionKinds.Brainwashing);
            bw.ResetCondition(cs);
        }

        //戦闘終了時のリセット
        public void ResetFightEnd(CharStatus cs)
        {
            // When a fight ends, control effects go first, then LowVisibility and Sleep, which
            // last only during combat. Every other condition, such as Poison, Fear or buffs,
            // carries over.
            ResetEnemyControl(cs);
            //  低視力。（戦闘中だけ）
            ConditionParamLowVisibility cond_lowvisibility =
                ConditionParamLowVisibility.GetCondition(cs);
            cond_lowvisibility.ResetCondition(cs);

            //  睡眠。（戦闘中だけ）
            ConditionParamSleep cond_sleep = ConditionParamSleep.GetCondition(cs);
            cond_sleep.ResetCondition(cs);
        }


        //! 状態のクリア
        public void RseetConditions(CharStatus cs)
        {
            // Resets every record, Dead and Undead included, so afterwards IsDead and IsUndead
            // both read their reset state.
            foreach (ConditionParameter cond_par in condition_params)
            {
                cond_par.ResetCondition(cs);
            }
        }

        //! 状態のクリア
        public void RseetConditions(CharStatus cs, List<ConditionParameter.ConditionKinds> without_cons)
        {
            // The loop index doubles as the condition kind through the cast, which holds only
            // while the list order matches the enum. Kinds listed in without_cons are left
            // untouched. Contains is a linear scan, and a null without_cons throws on the first
            // pass.
            for (int i = 0; i < condition_params.Count; i++)
            {
                if (!without_cons.Contains((ConditionParameter.ConditionKinds)i))
                {
                    ConditionParameter cond_par = condition_params[i];
                    cond_par.ResetCondition(cs);
                }
            }
        }
        //! 死者
        public void SetConditionDead(CharStatus cs)
        {
            // Every condition except Dead is cleared first, Undead included, so death wipes all
            // buffs, ailments and control effects. The Dead flag is set only after the reset, so
            // the reset cannot clear it, and HitPoint is then forced to 0.
            List<ConditionParameter.ConditionKinds> without_cons =
                new List<ConditionParameter.ConditionKinds>(1);
            without_cons.Add(ConditionParameter.ConditionKinds.Dead);
            RseetConditions(cs, without_cons);

            ConditionParamDead cond_dead =
                (ConditionParamDead)GetCondition(ConditionParameter.ConditionKinds.Dead);
            cond_dead.SetConditionDead();

            cs.HitPoint = 0;
        }
        //! 死者を元に戻す
        public void SetConditionNormal()
        {
            // Only the Dead record is cleared, and it is given a null CharStatus. All other
            // conditions and HitPoint stay as they are, so a caller reviving a character must set
            // hit points separately.
            ConditionParamDead cond_dead =
                (ConditionParamDead)GetCondition(ConditionParameter.ConditionKinds.Dead);
            //リセットすると通常
            cond_dead.ResetCondition(null);
        }
        //! 不死者
        public void SetConditionUndead(CharStatus cs)
        {
            ConditionParameter cond_undead =
                GetCondition(ConditionParameter.ConditionKinds.Undead);
            // Undead is enabled independently of Dead. IsUndead then reads true, while IsDead
            // keeps whatever state it had.
            cond_undead.SetCondition(cs, 1, null, null);
        }
        //! 不死者解除
        public void ResetConditionUndead(CharStatus cs)
        {
            ConditionParameter cond_undead =
                GetCondition(ConditionParameter.ConditionKinds.Undead);
            cond_undead.ResetCondition(cs);
        }


        //! ターンの更新
        public void UpdateTurn(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // Each record advances once per call, in list order, with the same Random and logger.
            // log defaults to null, so each UpdateCondition receives null when no logger is given.
            foreach (ConditionParameter cond_par in condition_params)
            {
                cond_par.UpdateCondition(cs, rnd, log);
            }
        }

        //! 力のパーセント修正値
        public int GetStrengthMod()
        {
            // Builds a signed percent adjustment starting from zero: Disease -10, Tiredness -10,
            // Paralysis -50, plus the enhance bonus, minus stat damage, plus 10 per Berserk level.
            // Example: diseased, tired and Berserk level 3 with no enhance or damage gives -10 -
            // 10 + 30 = 10.
            int res = 0;
            //病気
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //疲労
            cond = GetCondition(ConditionParameter.ConditionKinds.Tiredness);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }

            //麻痺
            cond = GetCondition(ConditionParameter.ConditionKinds.Paralysis);
            if (cond.IsEnableCondition)
            {
                res -= 50;
            }

            res += ConditionParamEnhance.GetStr(this);
            res -= ConditionParamStatusDamage.GetDamageStr(this);

            //狂戦士の力。
            ConditionParamBerserk bs = (ConditionParamBerserk)GetCondition(
                ConditionParameter.ConditionKinds.Berserk);
            if (bs.IsEnableCondition)
            {
                int seikaku = bs.BerserkLevel;
                //seikaku*10%、力が増えて
                res += seikaku * 10;
            }

            return res;
        }

        //! 敏捷のパーセント修正値
        public int GetAgilityMod()
        {
            //石化
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Stone);
            // Stone and Sleep return -10000 at once, before any other term is added, so no buff
            // can offset them. Full Freezing below uses the same value.
            if (cond.IsEnableCondition)
            {
                return -10000;
            }
            //睡眠
            cond = GetCondition(ConditionParameter.ConditionKinds.Sleep);
            if (cond.IsEnableCondition)
            {
                return -10000;
            }

            // Example: Chilled, afraid and paralysed with no enhance, damage or Berserk gives -10
            // - 10 - 50 = -70.
            int res = 0;

            //  氷結
            cond = GetCondition(ConditionParameter.ConditionKinds.Freezing);
            // Chilled costs 10 percent and full Freezing returns -10000 immediately. Any other
            // FreezeLvl value adds nothing.
            if (cond.IsEnableCondition)
            {
                ConditionParamFreezing c = (ConditionParamFreezing)cond;
                switch (c.FreezeLvl)
                {
                    case ConditionParamFreezing.FreezingLevels.Freezing:
                        //氷付け
                        return -10000;
                    case ConditionParamFreezing.FreezingLevels.Chilled:
                        //冷気
                        res -= 10;
                        break;
                }
            }


            //恐怖
            cond = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //病気
            cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //疲労
            cond = GetCondition(ConditionParameter.ConditionKinds.Tiredness);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //麻痺
            cond = GetCondition(ConditionParameter.ConditionKinds.Paralysis);
            if (cond.IsEnableCondition)
            {
                res -= 50;
            }
            //強化
            res += ConditionParamEnhance.GetAgi(this);
            //ステータスダメージ
            res -= ConditionParamStatusDamage.GetDamageAgi(this);

            //狂戦士
            ConditionParamBerserk bs = (ConditionParamBerserk)GetCondition(
                ConditionParameter.ConditionKinds.Berserk);
            if (bs.IsEnableCondition)
            {
                int seikaku = bs.BerserkLevel;
                res += seikaku * 10;
            }


            return res;
        }

        //! 器用のパーセント修正値
        public int GetDexterityMod()
        {
            // Unlike agility, dexterity ignores Stone and Sleep, and Berserk adds nothing. Only
            // full Freezing returns -10000.
            int res = 0;

            //  氷結
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Freezing);
            if (cond.IsEnableCondition)
            {
                ConditionParamFreezing c = (ConditionParamFreezing)cond;
                switch (c.FreezeLvl)
                {
                    case ConditionParamFreezing.FreezingLevels.Freezing:
                        //氷付け
                        return -10000;
                    case ConditionParamFreezing.FreezingLevels.Chilled:
                        //冷気
                        res -= 10;
                        break;
                }
            }


            //恐怖
            cond = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //病気
            cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //疲労
            cond = GetCondition(ConditionParameter.ConditionKinds.Tiredness);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }

            //麻痺
            cond = GetCondition(ConditionParameter.ConditionKinds.Paralysis);
            if (cond.IsEnableCondition)
            {
                res -= 50;
            }

            res += ConditionParamEnhance.GetDex(this);
            res -= ConditionParamStatusDamage.GetDamageDex(this);

            return res;
        }

        //! 生命力のパーセント修正値
        public int GetVitalityMod()
        {
            // Disease is the only ailment that lowers vitality. Berserk adds 10 per level, as it
            // does for strength.
            int res = 0;

            //病気
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            res += ConditionParamEnhance.GetVit(this);
            res -= ConditionParamStatusDamage.GetDamageVit(this);

            //狂戦士
            ConditionParamBerserk bs = (ConditionParamBerserk)GetCondition(
                ConditionParameter.ConditionKinds.Berserk);
            if (bs.IsEnableCondition)
            {
                int seikaku = bs.BerserkLevel;
                res += seikaku * 10;
            }
            return res;
        }
        //! 知力のパーセント修正値
        public int GetIntelligenceMod()
        {
            // Fear, Disease and Curse each cost 10. Lich then adds a flat 100 after enhance and
            // damage; for example, a cursed Lich with no other terms gets -10 + 100 = 90.
            int res = 0;
            //恐怖
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //病気
            cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //呪い
            cond = GetCondition(ConditionParameter.ConditionKinds.Curse);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }

            res += ConditionParamEnhance.GetInt(this);
            res -= ConditionParamStatusDamage.GetDamageInt(this);

            //リッチ
            cond = GetCondition(ConditionParameter.ConditionKinds.Lich);
            if (cond.IsEnableCondition)
            {
                res += 100;
            }

            return res;
        }

        //! 精神力のパーセント修正値
        public int GetSpiritualMod()
        {
            // Curse costs 20 here instead of 10. Example: afraid, cursed and Berserk level 2 gives
            // -10 - 20 + 20 = -10.
            int res = 0;
            //恐怖
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //病気
            cond = GetCondition(ConditionParameter.ConditionKinds.Disease);
            if (cond.IsEnableCondition)
            {
                res -= 10;
            }
            //呪い
            cond = GetCondition(ConditionParameter.ConditionKinds.Curse);
            if (cond.IsEnableCondition)
            {
                res -= 20;
            }
            res += ConditionParamEnhance.GetSpr(this);
            res -= ConditionParamStatusDamage.GetDamageSpr(this);

            //狂戦士
            ConditionParamBerserk bs = (ConditionParamBerserk)GetCondition(
                ConditionParameter.ConditionKinds.Berserk);
            if (bs.IsEnableCondition)
            {
                int seikaku = bs.BerserkLevel;
                res += seikaku * 10;
            }

            return res;
        }

        //! 魅力のパーセント修正値
        public int GetCharismaMod()
        {
            // Fear and Curse each cost 20 here, twice their cost for intelligence. Berserk does
            // not raise charisma.
            int res = 0;

            //恐怖
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Fear);
            if (cond.IsEnableCondition)
            {
                res -= 20;
            }
            //呪い
            cond = GetCondition(ConditionParameter.ConditionKinds.Curse);
            if (cond.IsEnableCondition)
            {
                res -= 20;
            }
            res += ConditionParamEnhance.GetChr(this);
            res -= ConditionParamStatusDamage.GetDamageChr(this);

            return res;
        }

        //! 運のパーセント修正値
        public int GetLuckMod()
        {
            // Curse is the only condition that lowers luck, by 20, before enhance and damage are
            // applied.
            int res = 0;

            //呪い
            ConditionParameter cond = GetCondition(ConditionParameter.ConditionKinds.Curse);
            if (cond.IsEnableCondition)
            {
                res -= 20;
            }
            res += ConditionParamEnhance.GetLuck(this);
            res -= ConditionParamStatusDamage.GetDamageLuck(this);


            return res;
        }

        public Object Clone()
        {
            // Builds a fresh list instead of calling Create, then appends each record's Clone in
            // the same order, so the copy keeps the kind-to-index mapping. Cloning an instance
            // whose Create never ran throws, because ConditionParams is null.
            CharConditions res = new CharConditions();
            res.condition_params = new List<ConditionParameter>(ConditionParameter.NumConditionKinds);
            foreach (ConditionParameter c in ConditionParams)
            {
                ConditionParameter cond = (ConditionParameter)c.Clone();
                res.condition_params.Add(cond);
            }
            return res;
        }
    }

}
