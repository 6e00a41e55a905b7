/*
 * Models a single weapon item from its kind, its quality and up to two annex effects. Hit, damage,
 * critical, weight, price, rank and display name are all derived from those three inputs. The
 * CreateWeapon overloads build instances: SetDefaultParam fills stats from per-kind tables, then
 * SetSpecAnnex adjusts them. The level-based overloads draw quality and annexes at random from the
 * static AnnexLevelList, so CreateAnnexLevelList must have run before them. AttackParried,
 * AttackBlocked and AttackHitAnnex share AnnexFireOrCold and the JudgeMagic roll to damage or set
 * conditions on a defender. Write saves only kind, quality and annexes, and ReadCreateWeapon and
 * Clone rebuild through CreateWeapon, so every other stat is regenerated rather than restored.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RpgParameters
{
    public class WeaponParameter : ItemParameter
    {
        /// <summary>
        /// Ordinals 0 to 3 equal the value Quality2Rank returns. The level-based CreateWeapon and
        /// ReadCreateWeapon both cast plain integers into this enum, so the order must stay as
        /// declared.
        /// </summary>
        public enum QualityTypes
        {
            Cheap,
            Normal,
            Quality,
            HighQuality
        };

        /// <summary>
        /// Declaration order matters. CreateAnnexLevelList walks the values from Nothing to Stone
        /// by incrementing, so a member added after Stone would never be bucketed. Write saves the
        /// integer value of each annex, so reordering changes what saved data means on read.
        /// </summary>
        public enum WeaponAnnexTypes
        {
            Nothing,
            Antique1, Antique2, Antique3,
            Artistic1, Artistic2, Artistic3,
            Flaming, Freezing,
            Lightweight, Heavyweight,
            EnhanceAttack1, EnhanceDamage1, EnhanceCriticalProb1, EnhanceCriticalRate1,
            EnhanceMagicFire1, EnhanceMagicCold1, EnhanceMagicCure,
            StatusDamageStrength1,
            StatusDamageAgility1,
            StatusDamageDexterity1,
            StatusDamageVitality1,
            StatusDamageIntelligence1,
            StatusDamageSpiritual1,
            StatusDamageCharisma1,
            StatusDamageLuck1,
            Scare,
            Poison,
            Dirty,
            Exhaust,
            Curse,
            Paralyze,
            Stone,
        };

        /// <summary>
        /// The integer ranges of this order define the kind pools of CreateWeapon(WeaponTypes,
        /// ...). Close spans Dagger through GreatHammer and so excludes Claw, Fang and DashOneself.
        /// Write stores the integer, so inserting or reordering members shifts both the pools and
        /// saved data.
        /// </summary>
        public enum WeaponKinds
        {
            Dagger,
            Staff,
            Mace,
            Club,
            GreatClub,

            ShortSword,
            LongSword,
            GreatSword,
            Rapier,

            Axe,
            BattleAxe,
            GreatAxe,
            Hammer,
            GreatHammer,

            Claw,
            Fang,
            DashOneself,

            ThrowingDagger,
            ThrowingAxe,
            ThrowingHammer,

            ShortBow,
            LongBow,
            GreatBow,

            LightCrossBow,
            HeavyCrossBow,
            GreatCrossBow,
        };

        /// <summary>
        /// SetDefaultParam assigns this per kind. CreateWeapon(WeaponTypes, ...) maps each value to
        /// one contiguous WeaponKinds range.
        /// </summary>
        public enum WeaponTypes
        {
            Close,
            Throw,
            Bow,
            Shoot
        };

        /// <summary>
        /// Indexed by the rank from Annex2Rank, each inner list holds every annex with that rank.
        /// It stays null until CreateAnnexLevelList runs. With the current ranks it has nine
        /// buckets, 0 to 8: bucket 0 holds only Nothing and bucket 7 is empty.
        /// </summary>
        public static List<List<WeaponAnnexTypes>> AnnexLevelList = null;

        /// <summary>
        /// Leaves the field defaults below: a Normal Club, Close type, 10 hit, 1 to 4 damage,
        /// weight 1. These differ from the Club table values SetDefaultParam would give at Normal
        /// quality (13 hit, 3 to 6 damage, weight 3), so use CreateWeapon for a consistent weapon.
        /// </summary>
        public WeaponParameter()
        {
        }

        public override ItemTypes ItemType
        {
            get { return ItemTypes.Equipable; }
        }

        public override ItemKinds ItemKind
        {
            get { return ItemKinds.Weapon; }
        }

        public override int UnderLevel
        {
            get
            {
                // Quality rank plus every annex rank plus one. For example, Quality (2) with
                // Flaming (1) and Poison (4) gives 2 + 5 + 1 = 8. A Cheap weapon with no annexes
                // gives 1. A null AnnexList adds zero.
                int r0 = Quality2Rank(this.Quality);
                int r1 = 0;
                if (AnnexList != null)
                {
                    foreach (WeaponAnnexTypes at in this.AnnexList)
                    {
                        r1 += Annex2Rank(at);
                    }
                }
                return r0 + r1 + 1;
            }
        }

        // 価格
        public override int Price
        {
            // Delegates to the virtual GetExpensive, so a subclass that overrides the pricing also
            // changes Price.
            get { return GetExpensive(); }
        }

        protected WeaponTypes weapon_type = WeaponTypes.Close;
        public WeaponTypes WeaponType
        {
            get { return this.weapon_type; }
            set { this.weapon_type = value; }
        }

        protected WeaponKinds weapon_kind = WeaponKinds.Club;
        public WeaponKinds WeaponKind
        {
            get { return this.weapon_kind; }
            set { this.weapon_kind = value; }
        }

        protected int attack_hit = 10;
        public int AttackHit
        {
            get { return this.attack_hit; }
            set { this.attack_hit = value; }
        }

        protected int min_damage = 1;
        public int MinDamage
        {
            get { return this.min_damage; }
            set { this.min_damage = value; }
        }

        protected int max_damage = 4;
        public int MaxDamage
        {
            get { return this.max_damage; }
            set { this.max_damage = value; }
        }

        protected int critical_prob = 5;
        public int CriticalProbability
        {
            get { return this.critical_prob; }
            set { this.critical_prob = value; }
        }

        protected int critical_rate = 2;
        public int CriticalRate
        {
            get { return this.critical_rate; }
            set { this.critical_rate = value; }
        }

        protected QualityTypes quality_type = QualityTypes.Normal;
        public QualityTypes Quality
        {
            get { return this.quality_type; }
            set { this.quality_type = value; }
        }

        /// <summary>
        /// Null means no annexes, and every reader in this class checks for null first.
        /// CreateWeapon never stores Nothing here and leaves the list null when both annex
        /// arguments are Nothing. The setter keeps the given list reference. Name building, Clone
        /// and ReadCreateWeapon use only the first two entries.
        /// </summary>
        protected List<WeaponAnnexTypes> annex_lst = null;
        public List<WeaponAnnexTypes> AnnexList
        {
            get { return this.annex_lst; }
            set { this.annex_lst = value; }
        }

        // 武器が両手武器かどうか
        public bool IsTwoHanded
        {
            get
            {
                // True for Staff, GreatClub, GreatSword, GreatAxe, GreatHammer and all three bows
                // and three crossbows. Every other kind returns false, including Dagger, the
                // throwing weapons, Claw, Fang and DashOneself.
                switch (this.WeaponKind)
                {
                    case WeaponKinds.Staff:
                    case WeaponKinds.GreatClub:
                    case WeaponKinds.GreatSword:
                    case WeaponKinds.GreatAxe:
                    case WeaponKinds.GreatHammer:
                    case WeaponKinds.ShortBow:
                    case WeaponKinds.LongBow:
                    case WeaponKinds.GreatBow:
                    case WeaponKinds.LightCrossBow:
                    case WeaponKinds.HeavyCrossBow:
                    case WeaponKinds.GreatCrossBow:
                        return true;
                    default:
                        return false;
                }
            }
        }

        // 射程
        public int Distance
        {
            get
            {
                // Depends only on WeaponKind, not on WeaponType. Throwing kinds reach 2, bows and
                // crossbows reach 3, and every other kind, including Claw, Fang and DashOneself,
                // reaches 1.
                switch (this.WeaponKind)
                {
                    case WeaponKinds.ThrowingDagger:
                    case WeaponKinds.ThrowingAxe:
                    case WeaponKinds.ThrowingHammer:
                        return 2;
                    case WeaponKinds.ShortBow:
                    case WeaponKinds.LongBow:
                    case WeaponKinds.GreatBow:
                    case WeaponKinds.LightCrossBow:
                    case WeaponKinds.HeavyCrossBow:
                    case WeaponKinds.GreatCrossBow:
                        return 3;
                    default:
                        return 1;
                }
            }
        }

        protected int wp_weight_rank = 1;
        // 武器の重量ランク
        // 無装備は重量ランク０
        public int WeightRank
        {
            // SetDefaultParam sets this from the kind table (1 to 10). SetSpecAnnex then shifts
            // it: Lightweight subtracts 1 with a floor of 1, and Heavyweight adds 1.
            get { return this.wp_weight_rank; }
            set { this.wp_weight_rank = value; }
        }

        // Annexによって炎、冷気が付かなかった場合
        public virtual void AttackParried(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // A parried attack applies only the elemental extra damage. No status annex is tried
            // on this path.
            this.AnnexFireOrCold(cs_atk, cs_def, log, rnd);

        }

        // Annexによって炎、冷気が付かなかった場合
        public virtual void AttackBlocked(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // After the elemental damage, a blocked attack tries Dirty and then Scare. The two
            // checks are independent, so a weapon carrying both tries both, and Scare still needs
            // its JudgeMagic roll.
            this.AnnexFireOrCold(cs_atk, cs_def, log, rnd);
            if (this.annex_lst != null)
            {
                if (this.annex_lst.Contains(WeaponAnnexTypes.Dirty))
                {
                    this.AnnexDisease(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Scare))
                {
                    this.AnnexFear(cs_atk, cs_def, log, rnd);
                }

            }
        }

        // Annex処理
        public virtual void AttackHitAnnex(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        bool bCrit,
                        RpgLogger log,
                        Random rnd)
        {
            // Elemental damage always runs first, then each present annex in this fixed order.
            // Contains tests presence only, so a duplicated entry still triggers once. Stone needs
            // bCrit to be true. Status-damage annexes always pass level 1, which yields 5 or 10
            // points. A list assigned through AnnexList can hold more than two entries, and every
            // matching branch runs.
            this.AnnexFireOrCold(cs_atk, cs_def, log, rnd);
            if (this.annex_lst != null)
            {
                if (this.annex_lst.Contains(WeaponAnnexTypes.Curse))
                {
                    this.AnnexCurse(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Dirty))
                {
                    this.AnnexDisease(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Scare))
                {
                    this.AnnexFear(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Paralyze))
                {
                    this.AnnexParalyze(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Poison))
                {
                    this.AnnexPoison(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Stone))
                {
                    if (bCrit)
                    {
                        this.AnnexStone(cs_atk, cs_def, log, rnd);
                    }
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Exhaust))
                {
                    this.AnnexTiredness(cs_atk, cs_def, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageStrength1))
                {
                    this.AnnexDamageStr(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageAgility1))
                {
                    this.AnnexDamageAgl(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageDexterity1))
                {
                    this.AnnexDamageDex(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageVitality1))
                {
                    this.AnnexDamageVit(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageIntelligence1))
                {
                    this.AnnexDamageInt(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageSpiritual1))
                {
                    this.AnnexDamageSpr(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageCharisma1))
                {
                    this.AnnexDamageChr(cs_atk, cs_def, 1, log, rnd);
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.StatusDamageLuck1))
                {
                    this.AnnexDamageLuck(cs_atk, cs_def, 1, log, rnd);
                }
            }
        }

        /// <summary>
        /// Combines two sources per element: the weapon's Flaming and Freezing annexes, and the
        /// attacker's EnchantFire and EnchantCold conditions. Nothing happens when no source is
        /// present, or when any fire source and any cold source are present together. Otherwise
        /// exactly one hit applies, in this priority: enchant fire, enchant cold, weapon fire,
        /// weapon cold.
        /// </summary>
        public void AnnexFireOrCold(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            bool bFire = false;
            bool bCold = false;
            bool bFire2 = false;
            bool bCold2 = false;
            if(this.annex_lst != null)
            {
                if (this.annex_lst.Contains(WeaponAnnexTypes.Flaming))
                {
                    bFire = true;
                }
                if (this.annex_lst.Contains(WeaponAnnexTypes.Freezing))
                {
                    bCold = true;
                }
            }

            // The explicit cast and the IsEnableCondition access require GetCondition to hand back
            // a ConditionParamEnchantBase for EnchantFire and EnchantCold. The attacker's
            // conditions are read even when the weapon has no annex list.
            ConditionParamEnchantBase cond_enc_fire =
                (ConditionParamEnchantBase)cs_atk.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnchantFire);
            if (cond_enc_fire.IsEnableCondition)
            {
                bFire2 = true;
            }
            ConditionParamEnchantBase cond_enc_cold =
                (ConditionParamEnchantBase)cs_atk.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnchantCold);
            if (cond_enc_cold.IsEnableCondition)
            {
                bCold2 = true;
            }

            if (bFire == false && bFire2 == false &&
                bCold == false && bCold2 == false)
            {
                return; // 炎も冷気も付いていないならば処理しない。
            }
            // Example: a Flaming weapon swung while the attacker's EnchantCold is active sets
            // bFire and bCold2, so the method returns without any damage.
            if ((bFire == true || bFire2 == true) && (bCold == true || bCold2 == true))
            {
                return; // 炎と冷気をつけられ得ているならば処理しない。
            }

            if (bFire2)
            {
                // rnd.Next(10) yields 0 to 9, and the enchant strength is added. With EnchantValue
                // 3 the fire damage is 3 to 12. When this branch runs, a Flaming annex on the same
                // weapon adds nothing further.
                int dmg = rnd.Next(10) + cond_enc_fire.EnchantValue;
                // Fire Damage
                cs_def.FireDamage(dmg, log);
            }
            else if (bCold2)
            {
                int dmg = rnd.Next(10) + cond_enc_cold.EnchantValue;
                // Cold Damage
                cs_def.ColdDamage(dmg, log);
            }
            else if (bFire == true)
            {
                // Annex-only elemental damage is 1 to 10, since rnd.Next(10) yields 0 to 9 and one
                // is added.
                int dmg = rnd.Next(10) + 1;
                // Fire Damage
                cs_def.FireDamage(dmg, log);
            }
            else if (bCold == true)
            {
                int dmg = rnd.Next(10) + 1;
                // Cold Damage
                cs_def.ColdDamage(dmg, log);
            }
        }

        public void AnnexCurse(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // Curse uses a JudgeMagic base of 20. The message is logged only when SetCurse reports
            // true and a logger was given.
            if (!this.JudgeMagic(cs_atk, cs_def, 20, log, rnd))
            {
                return;
            }
            if (ConditionParamCurse.SetCurse(cs_def))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は呪いを受けた");
                }
            }
        }

        public void AnnexDisease(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // Disease skips the JudgeMagic roll entirely: every call goes straight to SetDisease
            // with 100, and the message is logged only when that returns true and a logger exists.
            if (ConditionParamDisease.SetDisease(cs_def, 100))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は病気になった");
                }
            }
        }

        public void AnnexFear(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // A base of 0 gives the smallest difficulty range used in this class (1 to 100).
            // Resist therefore blocks fear more often than it blocks curse, paralysis or poison.
            // If the roll succeeds, SetFear receives 5 and 10.
            if (!this.JudgeMagic(cs_atk, cs_def, 0, log, rnd))
            {
                return;
            }
            if (ConditionParamFear.SetFear(cs_def, 5, 10))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は恐怖した");
                }
            }
        }

        public void AnnexParalyze(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // Paralysis uses the same base 20 as Curse. On success SetParalysis receives 100, and
            // the message is logged only when it reports true.
            if (!this.JudgeMagic(cs_atk, cs_def, 20, log, rnd))
            {
                return;
            }
            if (ConditionParamParalysis.SetParalysis(cs_def, 100))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は麻痺した");
                }
            }
        }

        public void AnnexPoison(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // A base of 100 makes the difficulty 101 to 200. A defender with resist 50 or less (51
            // to 100 after the +50 in JudgeMagic) is always poisoned. A defender with resist 150
            // or more is never poisoned.
            if (!this.JudgeMagic(cs_atk, cs_def, 100, log, rnd))
            {
                return;
            }
            if (ConditionParamPoison.SetPoison(cs_def, 100))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は毒を受けた");
                }
            }
        }

        /// <summary>
        /// No resistance roll is made here. AttackHitAnnex reaches this method only when bCrit is
        /// true, so any other caller has to enforce the critical requirement itself.
        /// </summary>
        public void AnnexStone(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // クリティカルならば
            if (ConditionParamStone.SetStone(cs_def, 100))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は石化した");
                }
            }
        }

        public void AnnexTiredness(CharStatus cs_atk,
                        CharStatus cs_def,
                        RpgLogger log,
                        Random rnd)
        {
            // Exhaustion shares Fear's base of 0. On success SetTiredness receives 10, and the
            // message is logged only when it reports true.
            if (!this.JudgeMagic(cs_atk, cs_def, 0, log, rnd))
            {
                return;
            }
            if (ConditionParamTiredness.SetTiredness(cs_def, 10))
            {
                if (log != null)
                {
                    log.AddLine(cs_def.CharName + "は疲労した");
                }
            }
        }

        /// STR依存ダメージ
        public void AnnexDamageStr(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // An active positive strength enhancement on the defender absorbs the hit: it is reset
            // and no damage is dealt. Otherwise damage is applied, and the result of SetDamageStr
            // is not acted on.
            if (ConditionParamEnhance.GetStr(cs_def) > 0)
            {
                ConditionParamEnhance.ResetStr(cs_def, log);
                return; // nothing
            }
            // Damage is (rnd.Next(lvl + 1) + 1) * 5. At level 1, Next(2) gives 0 or 1, so the
            // damage is 5 or 10. At level 2 it would be 5, 10 or 15.
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageStr(cs_def, dmg, log))
            {
            }
        }

        /// AGL依存ダメージ
        public void AnnexDamageAgl(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to agility enhancement and
            // agility damage.
            if (ConditionParamEnhance.GetAgi(cs_def) > 0)
            {
                ConditionParamEnhance.ResetAgi(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageAgi(cs_def, dmg, log))
            {
            }
        }

        /// DEX依存ダメージ
        public void AnnexDamageDex(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to dexterity.
            if (ConditionParamEnhance.GetDex(cs_def) > 0)
            {
                ConditionParamEnhance.ResetDex(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageDex(cs_def, dmg, log))
            {
            }
        }

        /// VIT依存ダメージ
        public void AnnexDamageVit(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to vitality.
            if (ConditionParamEnhance.GetVit(cs_def) > 0)
            {
                ConditionParamEnhance.ResetVit(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageVit(cs_def, dmg, log))
            {
            }
        }

        /// INT依存ダメージ
        public void AnnexDamageInt(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to intelligence.
            if (ConditionParamEnhance.GetInt(cs_def) > 0)
            {
                ConditionParamEnhance.ResetInt(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if ( ConditionParamStatusDamage.SetDamageInt(cs_def, dmg, log))
            {
            }
        }

        /// SPR依存ダメージ
        public void AnnexDamageSpr(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to the spiritual stat.
            if (ConditionParamEnhance.GetSpr(cs_def) > 0)
            {
                ConditionParamEnhance.ResetSpr(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageSpr(cs_def, dmg, log))
            {
            }
        }

        /// CHR依存ダメージ
        public void AnnexDamageChr(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to charisma.
            if (ConditionParamEnhance.GetChr(cs_def) > 0)
            {
                ConditionParamEnhance.ResetChr(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageChr(cs_def, dmg, log))
            {
            }
        }

        /// LUCK依存ダメージ
        public void AnnexDamageLuck(
                        CharStatus cs_atk,
                        CharStatus cs_def,
                        int lvl,
                        RpgLogger log,
                        Random rnd)
        {
            // Same absorb-or-damage rule as AnnexDamageStr, applied to luck.
            if (ConditionParamEnhance.GetLuck(cs_def) > 0)
            {
                ConditionParamEnhance.ResetLuck(cs_def, log);
                return; // nothing
            }
            int dmg = rnd.Next(lvl + 1) + 1;
            dmg *= 5;
            if (ConditionParamStatusDamage.SetDamageLuck(cs_def, dmg, log))
            {
            }
        }

        /// <summary>
        /// Returns true when the effect lands. The difficulty is dc_base plus a roll of 1 to 100. A
        /// positive defender resist gets +50, while zero or negative resist is left as is and
        /// always loses against the non-negative bases used here. Example with resist 10 (60): at
        /// base 0 it lands on rolls 61 to 100 (40 percent), and at base 20 it lands on rolls 41 to
        /// 100 (60 percent).
        /// </summary>
        public bool JudgeMagic(
                       CharStatus cs_atk,
                       CharStatus cs_def,
                       int dc_base,
                       RpgLogger log,
                       Random rnd)
        {
            int dc = dc_base + rnd.Next(100) + 1;
            int res = cs_def.GetMagicResist(null);
            if (res > 0)
            {
                res += 50;
            }

            return (res < dc) ? true : false;
        }

        /// <summary>
        /// Price is kind price × (quality rank + 1), plus 1000 × the sum of (annex rank squared /
        /// 2) using integer division. Example: LongSword (100) at Quality (rank 2) gives 300.
        /// Poison (rank 4) adds 16 / 2 = 8 and Flaming (rank 1) adds 1 / 2 = 0, so the total is 300
        /// + 8000 = 8300. Rank-1 annexes never raise the price.
        /// </summary>
        public virtual int GetExpensive()
        {
            int ex_annex = WeaponKinds2Expensive(this.WeaponKind);
            int r0 = Quality2Rank(this.Quality);
            int r1 = 0;
            if (AnnexList != null)
            {
                foreach (WeaponAnnexTypes at in this.AnnexList)
                {
                    int tmp = Annex2Rank(at);
                    tmp *= tmp;
                    tmp = tmp / 2;
                    r1 += tmp;
                }
            }
            r0 = r0 + 1;
            ex_annex = ex_annex * r0;
            r1 *= 1000;
            return ex_annex + r1;
        }

        /// <summary>
        /// Kind rank plus quality rank plus annex ranks, but the Antique and Artistic annexes are
        /// skipped. Example: GreatSword (7), HighQuality (3) and Curse (6) give 16. Antique3 adds 0
        /// here even though it adds 5 to UnderLevel and raises the price.
        /// </summary>
        public virtual int GetRank()
        {
            int r0 = WeaponKinds2Rank(this.WeaponKind);
            int r1 = Quality2Rank(this.Quality);
            int r2 = 0;
            if (AnnexList != null)
            {
                foreach (WeaponAnnexTypes at in this.AnnexList)
                {
                    WeaponAnnexTypes wat = at;
                    switch (wat)
                    {
                        case WeaponAnnexTypes.Antique1:
                            break;
                        case WeaponAnnexTypes.Antique2:
                            break;
                        case WeaponAnnexTypes.Antique3:
                            break;
                        case WeaponAnnexTypes.Artistic1:
                            break;
                        case WeaponAnnexTypes.Artistic2:
                            break;
                        case WeaponAnnexTypes.Artistic3:
                            break;
                        default:
                            r2 += Annex2Rank(at);
                            break;
                    }
                }
            }
            return r0 + r1 + r2;
        }

        /// <summary>
        /// The base returns an empty string. Because the method is virtual, a subclass can supply
        /// text instead.
        /// </summary>
        public virtual String Details()
        {
            return "";
        }

        /// <summary>
        /// After the base item data, writes version 1, the kind, the quality, the annex count and
        /// each annex, all as Int32. A null list writes a count of 0. WeaponType, hit, damage,
        /// critical and weight values are not stored, because reading rebuilds them from the
        /// tables.
        /// </summary>
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int version = 1;
            w.Write(version);
            w.Write((int) this.weapon_kind);
            w.Write((int) this.quality_type);
            if (this.annex_lst == null)
            {
                w.Write((int)0);
            }
            else
            {
                w.Write(this.annex_lst.Count);
                foreach (WeaponAnnexTypes at in this.annex_lst)
                {
                    w.Write((int)at);
                }
            }
        }

        /// <summary>
        /// The reader must be positioned at the version integer this class's Write emits after
        /// base.Write's data. Any other version throws. The weapon is rebuilt through CreateWeapon,
        /// so stats and ItemName are regenerated, and stat changes made after creation are not
        /// recovered.
        /// </summary>
        public static WeaponParameter ReadCreateWeapon(System.IO.BinaryReader r)
        {
            int version = r.ReadInt32();
            if (version != 1)
            {
                throw new Exception("バージョンの不一致 WeaponParameter");
            }
            int i_kind = r.ReadInt32();
            WeaponKinds kind = (WeaponKinds)i_kind;
            int i_quality = r.ReadInt32();
            QualityTypes quality = (QualityTypes)i_quality;
            int i_annex_cnt = r.ReadInt32();
            WeaponAnnexTypes at1 = WeaponAnnexTypes.Nothing;
            WeaponAnnexTypes at2 = WeaponAnnexTypes.Nothing;
            // Every stored entry is read to keep the reader aligned for whatever follows, but only
            // indexes 0 and 1 are kept. A stored Nothing is dropped by CreateWeapon.
            for (int i = 0; i < i_annex_cnt; i++)
            {
                int i_at = r.ReadInt32();
                if (i == 0)
                {
                    at1 = (WeaponAnnexTypes)i_at;
                }
                else if (i == 1)
                {
                    at2 = (WeaponAnnexTypes)i_at;
                }
            }
            return CreateWeapon(kind, quality, at1, at2);
        }

        /// <summary>
        /// 内容が同じ物を複製したインスタンスを作成する。
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Builds a fresh weapon from kind, quality and the first two annexes, so the copy gets
            // its own annex list and table-derived stats. Values changed through setters after
            // creation, such as AttackHit, and any third or later annex are not carried over.
            WeaponAnnexTypes at1 = WeaponAnnexTypes.Nothing;
            WeaponAnnexTypes at2 = WeaponAnnexTypes.Nothing;
            if (this.annex_lst != null && this.annex_lst.Count > 0)
            {
                at1 = this.annex_lst[0];
                if (this.annex_lst.Count > 1)
                {
                    at2 = this.annex_lst[1];
                }
            }
            return WeaponParameter.CreateWeapon(this.WeaponKind, this.Quality, at1, at2);
        }

        public static string GetWeaponKindName(WeaponKinds wk)
        {
            // Returns the display name of each kind. A value outside the listed members yields an
            // empty string.
            switch (wk)
            {
                case WeaponKinds.Dagger: return "ダガー";
                case WeaponKinds.Staff: return "スタッフ";
                case WeaponKinds.Mace: return "メイス";
                case WeaponKinds.Club: return "クラブ";
                case WeaponKinds.GreatClub: return "グレートクラブ";

                case WeaponKinds.ShortSword: return "ショートソード";
                case WeaponKinds.LongSword: return "ロングソード";
                case WeaponKinds.GreatSword: return "グレートソード";
                case WeaponKinds.Rapier: return "レイピア";

                case WeaponKinds.Axe: return "アックス";
                case WeaponKinds.BattleAxe: return "バトルアックス";
                case WeaponKinds.GreatAxe: return "グレートアックス";
                case WeaponKinds.Hammer: return "ハンマー";
                case WeaponKinds.GreatHammer: return "グレートハンマー";
            

                case WeaponKinds.Claw: return "爪";
                case WeaponKinds.Fang: return "牙";
                case WeaponKinds.DashOneself: return "体当たり";

                case WeaponKinds.ThrowingDagger: return "スローイング ダガー";
                case WeaponKinds.ThrowingAxe: return "スローイング アックス";
                case WeaponKinds.ThrowingHammer: return "スローイング ハンマー";


                case WeaponKinds.ShortBow: return "ショートボウ";
                case WeaponKinds.LongBow: return "ロングボウ";
                case WeaponKinds.GreatBow: return "グレートボウ";

                case WeaponKinds.LightCrossBow: return "ライトクロスボウ";
                case WeaponKinds.HeavyCrossBow: return "ヘビークロスボウ";
                case WeaponKinds.GreatCrossBow: return "グレートクロスボウ";
            }
            return "";
        }

        public static string GetQualityName(QualityTypes qt)
        {
            // Normal maps to an empty string, which makes MakeName omit the quality prefix for
            // Normal weapons.
            switch (qt)
            {
                case QualityTypes.Cheap: return "チープ";
                case QualityTypes.Normal: return "";
                case QualityTypes.Quality: return "クオリティ";
                case QualityTypes.HighQuality: return "ハイクオリティ";
            }
            return "";
        }

        public static string GetWeaponAnnexName(WeaponAnnexTypes wp)
        {
            // Nothing maps to an empty string. These names appear in MakeName as the prefix (first
            // annex) or after the connector (second annex).
            switch (wp)
            {
                case WeaponAnnexTypes.Nothing: return "";
                case WeaponAnnexTypes.Antique1: return "アンティーク1";
                case WeaponAnnexTypes.Antique2: return "アンティーク2";
                case WeaponAnnexTypes.Antique3: return "アンティーク3";
                case WeaponAnnexTypes.Artistic1: return "アーティスティック1";
                case WeaponAnnexTypes.Artistic2: return "アーティスティック2";
                case WeaponAnnexTypes.Artistic3: return "アーティスティック3";
                case WeaponAnnexTypes.Flaming: return "フレイミング";
                case WeaponAnnexTypes.Freezing: return "フリージング";
                case WeaponAnnexTypes.Lightweight: return "ライトウエイト";
                case WeaponAnnexTypes.Heavyweight: return "ヘビーウエイト";
                case WeaponAnnexTypes.EnhanceAttack1: return "アタック";
                case WeaponAnnexTypes.EnhanceDamage1: return "ダメージ";
                case WeaponAnnexTypes.EnhanceCriticalProb1: return "クリティカルチャンス";
                case WeaponAnnexTypes.EnhanceCriticalRate1: return "クリティカルダメージ";
                case WeaponAnnexTypes.EnhanceMagicFire1: return "ファイヤーマジック";
                case WeaponAnnexTypes.EnhanceMagicCold1: return "コールドマジック";
                case WeaponAnnexTypes.EnhanceMagicCure: return "キュアマジック";
                case WeaponAnnexTypes.StatusDamageStrength1: return "ストレングスダメージ";
                case WeaponAnnexTypes.StatusDamageAgility1: return "アジリティダメージ";
                case WeaponAnnexTypes.StatusDamageDexterity1: return "デクスタリティダメージ";
                case WeaponAnnexTypes.StatusDamageVitality1: return "バイタリティダメージ";
                case WeaponAnnexTypes.StatusDamageIntelligence1: return "インテリジェンスダメージ";
                case WeaponAnnexTypes.StatusDamageSpiritual1: return "スピリチュアルダメージ";
                case WeaponAnnexTypes.StatusDamageCharisma1: return "カリスマダメージ";
                case WeaponAnnexTypes.StatusDamageLuck1: return "ラックダメージ";
                case WeaponAnnexTypes.Scare: return "スケア";
                case WeaponAnnexTypes.Poison: return "ポイゾン";
                case WeaponAnnexTypes.Dirty: return "ダーティ";
                case WeaponAnnexTypes.Exhaust: return "エグゾースト";
                case WeaponAnnexTypes.Curse: return "カース";
                case WeaponAnnexTypes.Paralyze: return "パラライズ";
                case WeaponAnnexTypes.Stone: return "ストーン";
            }
            return "";
        }

        public static string GetWeaponAnnexDetails(WeaponAnnexTypes wp)
        {
            // All six Antique and Artistic annexes share one description because they only add
            // value. The other annexes each have their own text.
            switch (wp)
            {
                case WeaponAnnexTypes.Nothing: return "";
                case WeaponAnnexTypes.Antique1:
                case WeaponAnnexTypes.Antique2:
                case WeaponAnnexTypes.Antique3:
                case WeaponAnnexTypes.Artistic1:
                case WeaponAnnexTypes.Artistic2:
                case WeaponAnnexTypes.Artistic3:
                    return "価値が上がる";

                case WeaponAnnexTypes.Flaming: return "炎による追加攻撃をする";
                case WeaponAnnexTypes.Freezing: return "冷気による追加攻撃をする";

                case WeaponAnnexTypes.Lightweight: return "武器が軽量になる";
                case WeaponAnnexTypes.Heavyweight: return "武器が重くなる。ダメージも上がる。";

                case WeaponAnnexTypes.EnhanceAttack1: return "命中値が上がる";
                case WeaponAnnexTypes.EnhanceDamage1: return "ダメージが上がる";
                case WeaponAnnexTypes.EnhanceCriticalProb1: return "クリティカル範囲が増える";
                case WeaponAnnexTypes.EnhanceCriticalRate1: return "クリティカル時にダメージが上がる";

                case WeaponAnnexTypes.EnhanceMagicFire1: return "火魔法の威力が上がる";
                case WeaponAnnexTypes.EnhanceMagicCold1: return "冷気魔法の威力が上がる";
                case WeaponAnnexTypes.EnhanceMagicCure: return "回復魔法の威力が上がる";

                case WeaponAnnexTypes.StatusDamageStrength1: return "ステータスにダメージを与え、力強さを減少させる。";
                case WeaponAnnexTypes.StatusDamageAgility1: return "ステータスにダメージを与え、素早さを減少させる。";
                case WeaponAnnexTypes.StatusDamageDexterity1: return "ステータスにダメージを与え、器用さを減少させる。";
                case WeaponAnnexTypes.StatusDamageVitality1: return "ステータスにダメージを与え、生命力を減少させる。";
                case WeaponAnnexTypes.StatusDamageIntelligence1: return "ステータスにダメージを与え、知力を減少させる。";
                case WeaponAnnexTypes.StatusDamageSpiritual1: return "ステータスにダメージを与え、精神力を減少させる。";
                case WeaponAnnexTypes.StatusDamageCharisma1: return "ステータスにダメージを与え、カリスマを減少させる。";
                case WeaponAnnexTypes.StatusDamageLuck1: return "ステータスにダメージを与え、運を減少させる。";
                case WeaponAnnexTypes.Scare: return "敵を恐怖状態にすることがある";
                case WeaponAnnexTypes.Poison: return "敵を毒状態にすることがある";
                case WeaponAnnexTypes.Dirty: return "敵を病気状態にすることがある";
                case WeaponAnnexTypes.Exhaust: return "敵を疲労状態にすることがある";
                case WeaponAnnexTypes.Curse: return "敵に呪いをかけることがある";
                case WeaponAnnexTypes.Paralyze: return "敵を麻痺させることがある";
                case WeaponAnnexTypes.Stone: return "敵を石化させることがある";
            }

            return "";

        }

        /// <summary>
        /// Builds the name as "[quality ][first annex ]kind[ オブ second annex]". Example:
        /// HighQuality, Flaming, Poison and LongSword give "ハイクオリティ フレイミング ロングソード オブ ポイゾン". A
        /// Normal weapon without annexes is just the kind name.
        /// </summary>
        public static string MakeName(WeaponParameter wp)
        {
            StringBuilder bld = new StringBuilder();
            string s = GetQualityName(wp.quality_type);
            if (!string.IsNullOrEmpty(s))
            {
                bld.Append(s);
                bld.Append(" ");
            }
            if (wp.annex_lst != null && wp.annex_lst.Count >= 1)
            {
                bld.Append(GetWeaponAnnexName(wp.annex_lst[0]));
                bld.Append(" ");
            }
            bld.Append(GetWeaponKindName(wp.WeaponKind));
            if (wp.annex_lst != null && wp.annex_lst.Count >= 2)
            {
                bld.Append(" オブ ");
                bld.Append(GetWeaponAnnexName(wp.annex_lst[1]));
            }
            return bld.ToString();
        }


        /// <summary>
        /// Assigns absolute values from tables, so calling this after SetSpecAnnex would discard
        /// the annex adjustments. Quality bonuses: Cheap matches no case and adds 0, 0, 0; Normal
        /// adds +5 hit and +1 to both damage bounds; Quality adds +10 and +2; HighQuality adds +15
        /// and +3.
        /// </summary>
        public static void SetDefaultParam(WeaponParameter wp)
        {
            int r0 = 0;
            int r1 = 0;
            int r2 = 0;
            switch (wp.quality_type)
            {
                case QualityTypes.Normal:
                    r0 = 5;
                    r1 = 1;
                    r2 = 1;
                    break;
                case QualityTypes.Quality:
                    r0 = 10;
                    r1 = 2;
                    r2 = 2;
                    break;

                case QualityTypes.HighQuality:
                    r0 = 15;
                    r1 = 3;
                    r2 = 3;
                    break;
            }

            // Example: a HighQuality LongSword gets AttackHit 18 + 15 = 33, damage 2 + 3 to 8 + 3
            // (5 to 11), critical probability 5, critical rate 2 and weight 4.
            switch (wp.WeaponKind)
            {
                case WeaponKinds.Dagger:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 4 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 3 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 1;
                    break;
                case WeaponKinds.Staff:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 10 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;
                case WeaponKinds.Mace:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 8 + r0;
                    wp.MinDamage = 3 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.Club:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 8 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 5 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.GreatClub:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 15 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 8 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.ShortSword:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 12 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 2;
                    break;

                case WeaponKinds.LongSword:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 18 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 8 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 4;
                    break;

                case WeaponKinds.GreatSword:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 20 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 12 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 8;
                    break;

                case WeaponKinds.Rapier:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 16 + r0;
                    wp.MinDamage = 2 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 8;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.Axe:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 10 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 8 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 3;
                    break;
                case WeaponKinds.BattleAxe:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 16 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 10 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 5;
                    break;

                case WeaponKinds.GreatAxe:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 18 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 15 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 10;
                    break;

                case WeaponKinds.Hammer:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 16 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 10 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 5;
                    break;
                case WeaponKinds.GreatHammer:
                    wp.WeaponType = WeaponTypes.Close;
                    wp.AttackHit = 18 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 15 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 10;
                    break;
                case WeaponKinds.ThrowingDagger:
                    wp.WeaponType = WeaponTypes.Throw;
                    wp.AttackHit = 3 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 3 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 1;
                    break;

                case WeaponKinds.ThrowingAxe:
                    wp.WeaponType = WeaponTypes.Throw;
                    wp.AttackHit = 3 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 5 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 3;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.ThrowingHammer:
                    wp.WeaponType = WeaponTypes.Throw;
                    wp.AttackHit = 5 + r0;
                    wp.MinDamage = 1 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 3;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 3;
                    break;

                case WeaponKinds.ShortBow:
                    wp.WeaponType = WeaponTypes.Bow;
                    wp.AttackHit = 5 + r0;
                    wp.MinDamage = 3 + r1;
                    wp.MaxDamage = 6 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 4;
                    break;

                case WeaponKinds.LongBow:
                    wp.WeaponType = WeaponTypes.Bow;
                    wp.AttackHit = 5 + r0;
                    wp.MinDamage = 5 + r1;
                    wp.MaxDamage = 9 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 6;
                    break;

                case WeaponKinds.GreatBow:
                    wp.WeaponType = WeaponTypes.Bow;
                    wp.AttackHit = 5 + r0;
                    wp.MinDamage = 6 + r1;
                    wp.MaxDamage = 12 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 8;
                    break;

                case WeaponKinds.LightCrossBow:
                    wp.WeaponType = WeaponTypes.Shoot;
                    wp.AttackHit = 10 + r0;
                    wp.MinDamage = 3 + r1;
                    wp.MaxDamage = 5 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 6;
                    break;

                case WeaponKinds.HeavyCrossBow:
                    wp.WeaponType = WeaponTypes.Shoot;
                    wp.AttackHit = 10 + r0;
                    wp.MinDamage = 4 + r1;
                    wp.MaxDamage = 8 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 8;
                    break;

                case WeaponKinds.GreatCrossBow:
                    wp.WeaponType = WeaponTypes.Shoot;
                    wp.AttackHit = 10 + r0;
                    wp.MinDamage = 5 + r1;
                    wp.MaxDamage = 10 + r2;
                    wp.CriticalProbability = 5;
                    wp.CriticalRate = 2;
                    wp.WeightRank = 10;
                    break;

                // These kinds set nothing, so every stat, including WeaponType and weight, keeps
                // what the instance already held. On a fresh instance that means the field
                // defaults (Close, 10 hit, 1 to 4 damage, weight 1), with no quality bonus
                // applied.
                case WeaponKinds.Claw:
                case WeaponKinds.Fang:
                case WeaponKinds.DashOneself:
                    break;
            }
        }

        /// <summary>
        /// Base price per kind, which GetExpensive multiplies by quality rank + 1. Claw, Fang and
        /// DashOneself cost 1, and an unlisted value yields 0.
        /// </summary>
        public static int WeaponKinds2Expensive(WeaponKinds wk)
        {
            switch (wk)
            {
                case WeaponKinds.Dagger: return 10;
                case WeaponKinds.Staff: return 20;
                case WeaponKinds.Mace: return 30;
                case WeaponKinds.Club: return 10;
                case WeaponKinds.GreatClub: return 20;
                case WeaponKinds.ShortSword: return 50;
                case WeaponKinds.LongSword: return 100;
                case WeaponKinds.GreatSword: return 200;
                case WeaponKinds.Rapier: return 100;
                case WeaponKinds.Axe: return 50;
                case WeaponKinds.BattleAxe: return 100;
                case WeaponKinds.GreatAxe: return 200;
                case WeaponKinds.Hammer: return 100;
                case WeaponKinds.GreatHammer: return 200;
                case WeaponKinds.Claw: return 1;
                case WeaponKinds.Fang: return 1;
                case WeaponKinds.DashOneself: return 1;
                case WeaponKinds.ThrowingDagger: return 10;
                case WeaponKinds.ThrowingAxe: return 30;
                case WeaponKinds.ThrowingHammer: return 30;
                case WeaponKinds.ShortBow: return 80;
                case WeaponKinds.LongBow: return 150;
                case WeaponKinds.GreatBow: return 300;
                case WeaponKinds.LightCrossBow: return 200;
                case WeaponKinds.HeavyCrossBow: return 300;
                case WeaponKinds.GreatCrossBow: return 500;
            }
            return 0;
        }

        /// <summary>
        /// Kind component of GetRank. Unlisted values yield 0.
        /// </summary>
        public static int WeaponKinds2Rank(WeaponKinds wk)
        {
            switch (wk)
            {
                case WeaponKinds.Dagger: return 1;
                case WeaponKinds.Staff: return 2;
                case WeaponKinds.Mace: return 2;
                case WeaponKinds.Club: return 2;
                case WeaponKinds.GreatClub: return 5;

                case WeaponKinds.ShortSword: return 3;
                case WeaponKinds.LongSword: return 5;
                case WeaponKinds.GreatSword: return 7;
                case WeaponKinds.Rapier: return 4;
                case WeaponKinds.Axe: return 3;
                case WeaponKinds.BattleAxe: return 5;

                case WeaponKinds.GreatAxe: return 7;
                case WeaponKinds.Hammer: return 4;
                case WeaponKinds.GreatHammer: return 7;
                case WeaponKinds.Claw: return 3;
                case WeaponKinds.Fang: return 5;
                case WeaponKinds.DashOneself: return 7;

                case WeaponKinds.ThrowingDagger: return 1;
                case WeaponKinds.ThrowingAxe: return 2;
                case WeaponKinds.ThrowingHammer: return 2;
                case WeaponKinds.ShortBow: return 3;
                case WeaponKinds.LongBow: return 5;
                case WeaponKinds.GreatBow: return 7;
                case WeaponKinds.LightCrossBow: return 3;
                case WeaponKinds.HeavyCrossBow: return 5;
                case WeaponKinds.GreatCrossBow: return 7;
            }
            return 0;
        }

        /// <summary>
        /// Returns the enum ordinal (0 to 3) and feeds UnderLevel, GetExpensive and GetRank.
        /// </summary>
        public static int Quality2Rank(QualityTypes qt)
        {
            switch (qt)
            {
                case QualityTypes.Cheap: return 0;
                case QualityTypes.Normal: return 1;
                case QualityTypes.Quality: return 2;
                case QualityTypes.HighQuality: return 3;
            }
            return 0;
        }

        /// <summary>
        /// This one table drives four things: UnderLevel (the rank as is), GetExpensive (the rank
        /// squared), GetRank (excluding the value annexes) and the bucket index in AnnexLevelList.
        /// The largest value returned, 8, fixes that list at nine buckets, so changing the maximum
        /// resizes it on the next build.
        /// </summary>
        public static int Annex2Rank(WeaponAnnexTypes at)
        {
            switch (at)
            {
                case WeaponAnnexTypes.Nothing:
                    return 0;
                case WeaponAnnexTypes.Antique1:
                    return 1;
                case WeaponAnnexTypes.Antique2:
                    return 3;
                case WeaponAnnexTypes.Antique3:
                    return 5;
                case WeaponAnnexTypes.Artistic1:
                    return 2;
                case WeaponAnnexTypes.Artistic2:
                    return 4;
                case WeaponAnnexTypes.Artistic3:
                    return 8;
                case WeaponAnnexTypes.Flaming:
                    return 1;
                case WeaponAnnexTypes.Freezing:
                    return 1;
                case WeaponAnnexTypes.Lightweight:
                    return 2;
                case WeaponAnnexTypes.Heavyweight:
                    return 2;
                case WeaponAnnexTypes.EnhanceAttack1:
                    return 2;
                case WeaponAnnexTypes.EnhanceDamage1:
                    return 2;
                case WeaponAnnexTypes.EnhanceCriticalProb1:
                    return 2;
                case WeaponAnnexTypes.EnhanceCriticalRate1:
                    return 6;
                case WeaponAnnexTypes.EnhanceMagicFire1:
                    return 4;
                case WeaponAnnexTypes.EnhanceMagicCold1:
                    return 4;
                case WeaponAnnexTypes.EnhanceMagicCure:
                    return 4;
                case WeaponAnnexTypes.StatusDamageStrength1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageAgility1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageDexterity1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageVitality1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageIntelligence1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageSpiritual1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageCharisma1:
                    return 6;
                case WeaponAnnexTypes.StatusDamageLuck1:
                    return 6;
                case WeaponAnnexTypes.Scare:
                    return 2;
                case WeaponAnnexTypes.Poison:
                    return 4;
                case WeaponAnnexTypes.Dirty:
                    return 4;
                case WeaponAnnexTypes.Exhaust:
                    return 4;
                case WeaponAnnexTypes.Curse:
                    return 6;
                case WeaponAnnexTypes.Paralyze:
                    return 8;
                case WeaponAnnexTypes.Stone:
                    return 8;
            }
            return 0;
        }

        // static初期化用
        public static void CreateAnnexLevelList()
        {
            // The early return makes repeated calls keep the first list unchanged.
            if (AnnexLevelList != null) return;

            int max_annex_lvl = 0;
            // First pass finds the highest rank so the outer list can be sized to cover indexes 0
            // through that rank.
            for (WeaponAnnexTypes wt = WeaponAnnexTypes.Nothing; wt <= WeaponAnnexTypes.Stone; wt++)
            {
                int al = Annex2Rank(wt);
                if (al > max_annex_lvl)
                {
                    max_annex_lvl = al;
                }
            }

            AnnexLevelList = new List<List<WeaponAnnexTypes>>(max_annex_lvl + 1);
            for (int i = 0; i < max_annex_lvl + 1; i++)
            {
                AnnexLevelList.Add(new List<WeaponAnnexTypes>());
            }

            // Second pass places every annex, Nothing included, in the bucket matching its rank.
            // Every rank from 0 to the maximum has a list, empty or not.
            for (WeaponAnnexTypes wt = WeaponAnnexTypes.Nothing; wt <= WeaponAnnexTypes.Stone; wt++)
            {
                int al = Annex2Rank(wt);
                AnnexLevelList[al].Add(wt);
            }
        }

        /// <summary>
        /// Nothing arguments are skipped. If only at2 is set, it becomes the sole entry and the
        /// name prefix. Passing the same annex twice stores it twice, and SetSpecAnnex applies it
        /// twice: two EnhanceAttack1 give +10 hit.
        /// </summary>
        public static WeaponParameter CreateWeapon(WeaponKinds wk, QualityTypes qt, 
            WeaponAnnexTypes at1 = WeaponAnnexTypes.Nothing, WeaponAnnexTypes at2 = WeaponAnnexTypes.Nothing)
        {
            WeaponParameter wp = new WeaponParameter();
            wp.WeaponKind = wk;
            wp.Quality = qt;
            if (at1 != WeaponAnnexTypes.Nothing && at2 != WeaponAnnexTypes.Nothing)
            {
                wp.AnnexList = new List<WeaponAnnexTypes>(2);
                wp.AnnexList.Add(at1);
                wp.AnnexList.Add(at2);
            }
            else if (at1 != WeaponAnnexTypes.Nothing)
            {
                wp.AnnexList = new List<WeaponAnnexTypes>(1);
                wp.AnnexList.Add(at1);
            }
            else if (at2 != WeaponAnnexTypes.Nothing)
            {
                wp.AnnexList = new List<WeaponAnnexTypes>(1);
                wp.AnnexList.Add(at2);
            }
            // Defaults must come before SetSpecAnnex because SetDefaultParam overwrites stats with
            // absolute values. The name depends only on quality, annexes and kind, so building it
            // before the adjustments gives the same result.
            SetDefaultParam(wp);
            wp.ItemName = MakeName(wp);
            // Both original arguments are applied, including a Nothing, which matches no case and
            // changes nothing.
            SetSpecAnnex(wp, at1);
            SetSpecAnnex(wp, at2);
            return wp;
        }

        /// <summary>
        /// Adds to the values already set rather than assigning them. Example: Lightweight on a
        /// Dagger takes weight 1 to 0, which is clamped back to 1. Heavyweight on a GreatAxe raises
        /// weight from 10 to 11 and both damage bounds by 1. Annexes without a case leave stats
        /// untouched.
        /// </summary>
        public static void SetSpecAnnex(WeaponParameter wp, WeaponAnnexTypes at)
        {
            WeaponAnnexTypes wat = at;
            switch (wat)
            {
                case WeaponAnnexTypes.Lightweight:
                    wp.WeightRank -= 1;
                    if (wp.WeightRank < 1)
                    {
                        wp.WeightRank = 1;
                    }
                    break;
                case WeaponAnnexTypes.Heavyweight:
                    wp.WeightRank += 1;
                    wp.MinDamage += 1;
                    wp.MaxDamage += 1;
                    break;
                case WeaponAnnexTypes.EnhanceAttack1:
                    wp.AttackHit += 5;
                    break;
                case WeaponAnnexTypes.EnhanceDamage1:
                    wp.MinDamage += 1;
                    wp.MaxDamage += 1;
                    break;
                case WeaponAnnexTypes.EnhanceCriticalProb1:
                    wp.CriticalProbability += 1;
                    break;
                case WeaponAnnexTypes.EnhanceCriticalRate1:
                    wp.CriticalRate += 1;
                    break;


            }

        }

        /// <summary>
        /// 
        /// <para>
        /// 武器の種類と与えられたレベルからWeaponParameterを生成するメソッド。
        /// </para>
        /// </summary>
        /// <param name="wk"></param>
        /// <param name="lvl"></param>
        /// <param name="rnd"></param>
        /// <returns></returns>
        public static WeaponParameter CreateWeapon(WeaponKinds wk, int lvl, Random rnd = null)
        {
            // Level 1 or below always yields a Cheap weapon with no annexes, and rnd is not
            // touched. Cheap never comes from any other branch.
            if (lvl <= 1)
            {
                return WeaponParameter.CreateWeapon(
                            wk,
                            QualityTypes.Cheap,
                            WeaponAnnexTypes.Nothing,
                            WeaponAnnexTypes.Nothing);
            }

            if (rnd == null)
            {
                rnd = ItemParameter.item_rnd;
            }

            // Quality rank by level: 2 to 4 gives Normal or Quality, 5 to 9 gives Normal to
            // HighQuality, 10 to 14 gives Quality or HighQuality, and 15 or more always gives
            // HighQuality. In each branch lvl already exceeds the cap, so tmp always ends at the
            // cap.
            int r0 = 3;
            if (lvl < 5)
            {
                int tmp = lvl;
                if (tmp > 2)
                {
                    tmp = 2;
                }
                r0 = rnd.Next(tmp) + 1;
            }
            else if (lvl < 10)
            {
                int tmp = lvl;
                if (tmp > 3)
                {
                    tmp = 3;
                }
                r0 = rnd.Next(tmp) + 1;
            }
            else if (lvl < 15)
            {
                int tmp = lvl;
                if (tmp > 2)
                {
                    tmp = 2;
                }
                r0 = rnd.Next(tmp) + 2;
            }

            // The level left after quality is split into two annex budgets, each capped at the
            // highest rank (Count - 1, currently 8). Example: level 20 with quality 3 leaves 17,
            // giving budgets 8 and 8 with 1 left over.
            int rem_lvl = lvl - r0;

            int al1 = rem_lvl;
            if (al1 > AnnexLevelList.Count - 1)
            {
                al1 = AnnexLevelList.Count - 1;
            }
            rem_lvl -= al1;
            int al2 = rem_lvl;
            if (al2 > AnnexLevelList.Count - 1)
            {
                al2 = AnnexLevelList.Count - 1;
            }
            rem_lvl -= al2;

            WeaponAnnexTypes at1 = WeaponAnnexTypes.Nothing;
            if (al1 > 0)
            {
                // The target rank is a random value below the budget plus half of the leftover,
                // capped at the highest rank. Next(al1) can return 0, and a target of 0 means no
                // annex. Example: level 7 with quality 2 gives a budget of 5 and leftover 0, so
                // the target is 0 to 4.
                int r1 = rnd.Next(al1) + rem_lvl / 2;
                if (r1 > AnnexLevelList.Count - 1)
                {
                    r1 = AnnexLevelList.Count - 1;
                }
                // Scans downward from the target to the first non-empty bucket and picks uniformly
                // within it. A target of 7 falls to rank 6. The loop stops at 1, so bucket 0
                // (Nothing) is never chosen.
                for (int i = r1; i > 0; i--)
                {
                    int cnt = AnnexLevelList[i].Count;
                    if (cnt > 0)
                    {
                        int idx = rnd.Next(cnt);
                        at1 = AnnexLevelList[i][idx];
                        break;
                    }
                }
            }
            WeaponAnnexTypes at2 = WeaponAnnexTypes.Nothing;
            if (al2 > 0)
            {
                int r1 = rnd.Next(al2) + rem_lvl / 2;
                if (r1 > AnnexLevelList.Count - 1)
                {
                    r1 = AnnexLevelList.Count - 1;
                }
                for (int i = r1; i > 0; i--)
                {
                    int cnt = AnnexLevelList[i].Count;
                    if (cnt > 0)
                    {
                        int idx = rnd.Next(cnt);
                        at2 = AnnexLevelList[i][idx];
                        // A second pick equal to the first is turned into Nothing without a retry,
                        // so two identical annexes cannot come from this path.
                        if (at2 != at1)
                        {
                            break;
                        }
                        at2 = WeaponAnnexTypes.Nothing;
                        break;
                    }
                }
            }
            // r0 is 1 to 3 here, which casts to Normal, Quality or HighQuality.
            return CreateWeapon(wk, (QualityTypes)r0, at1, at2);
        }

        /// <summary>
        /// The generator is resolved here and passed on, so one Random drives both the kind choice
        /// and the level-based quality and annex rolls.
        /// </summary>
        public static WeaponParameter CreateWeapon(WeaponTypes wt, int lvl, Random rnd = null)
        {
            if (rnd == null)
            {
                rnd = ItemParameter.item_rnd;
            }

            int start_no = 0;
            int end_no = 0;
            switch (wt)
            {
                case WeaponTypes.Close:
                    start_no = (int)WeaponKinds.Dagger;
                    end_no = (int)WeaponKinds.GreatHammer;
                    break;
                case WeaponTypes.Throw:
                    start_no = (int)WeaponKinds.ThrowingDagger;
                    end_no = (int)WeaponKinds.ThrowingHammer;
                    break;
                case WeaponTypes.Bow:
                    start_no = (int)WeaponKinds.ShortBow;
                    end_no = (int)WeaponKinds.GreatBow;
                    break;
                case WeaponTypes.Shoot:
                    start_no = (int)WeaponKinds.LightCrossBow;
                    end_no = (int)WeaponKinds.GreatCrossBow;
                    break;
            }

            // Picks a kind uniformly across the inclusive enum range. Bow spans ShortBow to
            // GreatBow, so Next(3) adds an offset of 0 to 2. Close spans 14 kinds, from Dagger to
            // GreatHammer.
            int r0 = end_no - start_no;
            int r1 = rnd.Next(r0 + 1) + start_no;
            WeaponKinds wk = (WeaponKinds)r1;

            return CreateWeapon(wk, lvl, rnd);
        }

        public static WeaponKinds UsefulWeaponKind(Random rnd)
        {
            WeaponKinds wk = WeaponKinds.LongSword;
            // Thirteen equally likely outcomes. Value 12 reaches the default and gives LongSword,
            // so every listed kind has a 1 in 13 chance. Dagger, Staff, Club, GreatClub, Axe, the
            // throwing kinds, the natural kinds, ShortBow and LightCrossBow never come from this
            // method.
            switch (rnd.Next(13))
            {
                case 0: wk = WeaponKinds.BattleAxe; break;
                case 1: wk = WeaponKinds.GreatAxe; break;
                case 2: wk = WeaponKinds.GreatBow; break;
                case 3: wk = WeaponKinds.GreatCrossBow; break;
                case 4: wk = WeaponKinds.GreatHammer; break;
                case 5: wk = WeaponKinds.GreatSword; break;
                case 6: wk = WeaponKinds.HeavyCrossBow; break;
                case 7: wk = WeaponKinds.LongBow; break;
                case 8: wk = WeaponKinds.Rapier; break;
                case 9: wk = WeaponKinds.Mace; break;
                case 10: wk = WeaponKinds.ShortSword; break;
                case 11: wk = WeaponKinds.Hammer; break;
                default: wk = WeaponKinds.LongSword; break;
            }
            return wk;
        }

        /// <summary>
        /// The bonus is the larger of the main-hand and left-hand results, so it is 0 or 1. Two
        /// weapons with the annex still give 1. An empty slot counts as 0 through the null check in
        /// the weapon overload.
        /// </summary>
        public static int GetMagicFire(CharStatus cs)
        {
            int fire1 = GetMagicFire(cs.WeaponParamMain);
            int fire2 = GetMagicFire(cs.WeaponParamLeft);
            return Math.Max(fire1, fire2);
        }

        public static int GetMagicFire(WeaponParameter wp)
        {
            // Returns 1 only for a non-null weapon with a non-null annex list containing
            // EnhanceMagicFire1, and 0 otherwise.
            if (wp != null && wp.AnnexList != null && wp.AnnexList.Contains(WeaponAnnexTypes.EnhanceMagicFire1))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Same rule as GetMagicFire for EnhanceMagicCold1: the larger of the two hands, never more
        /// than 1.
        /// </summary>
        public static int GetMagicCold(CharStatus cs)
        {
            int cold1 = GetMagicCold(cs.WeaponParamMain);
            int cold2 = GetMagicCold(cs.WeaponParamLeft);
            return Math.Max(cold1, cold2);
        }

        public static int GetMagicCold(WeaponParameter wp)
        {
            if (wp != null && wp.AnnexList != null && wp.AnnexList.Contains(WeaponAnnexTypes.EnhanceMagicCold1))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Same rule as GetMagicFire for EnhanceMagicCure: the larger of the two hands, never more
        /// than 1.
        /// </summary>
        public static int GetMagicCure(CharStatus cs)
        {
            int cure1 = GetMagicCure(cs.WeaponParamMain);
            int cure2 = GetMagicCure(cs.WeaponParamLeft);
            return Math.Max(cure1, cure2);
        }

        public static int GetMagicCure(WeaponParameter wp)
        {
            if (wp != null && wp.AnnexList != null && wp.AnnexList.Contains(WeaponAnnexTypes.EnhanceMagicCure))
            {
                return 1;
            }
            return 0;
        }

    }
}
