/*
 * A rank-3 common spell that raises one status value for every living member of the caster's
 * group. One class serves eight stats, and the stat is chosen by the skill kind stored in
 * status_kind, which also drives the name and details text. A factory creates each variant.
 * Casting checks usability, then computes the duration and amount once. For each member that is
 * not dead, it clears the matching status damage and applies the enhance condition, logging the
 * outcome, and then spends one use. Serialization appends a version and the kind after the base
 * data, and Clone copies the kind, level and use counts.
 */
using System;

namespace RpgParameters
{
    public class SkillParamCOMmgkEnhanceStatusAll : SkillParamCOMmgkEnhanceStatusBase
    {
        // 最大スキルレベル
        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;

        public SkillParamCOMmgkEnhanceStatusAll()
        {
        }

        public SkillParamCOMmgkEnhanceStatusAll(CharStatus cs, SkillParameter.SkillKinds sk)
            : base(cs, sk)
        {
            // status_kind is what Skillkind returns, so it fixes which stat this instance boosts
            // and which name and text it shows.
            status_kind = sk;
        }

        /// <summary>
        /// Each Create method differs only in the skill kind passed in; all eight kinds listed in
        /// SName have a factory.
        /// </summary>
        public static SkillParamCOMmgkEnhanceStatusAll CreateStr(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateAgi(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateDex(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateVit(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateInt(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateSpr(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateChr(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll);
            return cmes;
        }

        public static SkillParamCOMmgkEnhanceStatusAll CreateLuck(CharStatus cs)
        {
            SkillParamCOMmgkEnhanceStatusAll cmes = new SkillParamCOMmgkEnhanceStatusAll(cs, SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll);
            return cmes;
        }

        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Magic; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassCommon; }
        }

        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamMagic.MagicClasses.CommonMagic; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            // Unlike skills with a fixed kind, this one varies per instance, which is why Write
            // and Clone carry status_kind.
            get { return status_kind; }
        }

        public override string SkillName
        {
            get { return SName(Skillkind); }
        }

        public override string SkillDetails
        {
            get { return SDetails(Skillkind); }
        }

        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
        }

        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        public override int MagicRank
        {
            get { return 3; }
        }

        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // An unusable cast returns before any member is touched or a use is spent.
            if (!IsUsable(cs_own, log))
                return false;

            // Both kinds serve as indexes into each member's ConditionParams array, and the
            // entries are cast to the enhance and status-damage condition types.
            ConditionParameter.ConditionKinds ck = this.GetEnhanceCondition();
            ConditionParameter.ConditionKinds dck = this.GetDamageCondition();
            // The duration and the amount are computed once from the caster, so every member gets
            // the same values.
            int nTurn = CalcLongTurn(cs_own, 0, log);
            int nRank = GetEnhancePoint();

            foreach (CharStatus f_cs in mygrp.Members)
            {
                // Dead members are skipped entirely: no reset, no enhance and no log line.
                if (!f_cs.IsConditionDead)
                {
                    ConditionParamStatusDamage prms = (ConditionParamStatusDamage)
                        f_cs.CharCondition.ConditionParams[(int)dck];
                    // Status damage is cleared before the enhance is applied, so a damaged stat
                    // returns to normal even when the enhance then reports no change.
                    prms.ResetCondition(f_cs);

                    ConditionParamEnhance prm = (ConditionParamEnhance)
                        f_cs.CharCondition.ConditionParams[(int)ck];

                    // The SetCondition result only chooses the log message; a member who gains
                    // nothing still counts as part of the cast.
                    if (prm.SetCondition(f_cs, nTurn, nRank, log))
                        log.AddLine(f_cs.CharName + "に" + MagicName + "を使用した");
                    else
                        log.AddLine(f_cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
                }
            }
            // One use is spent per cast however many members were affected, including when none
            // were alive.
            this.RemainsUses--;
            return true;
        }

        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);

            int nVersion = 1;
            w.Write(nVersion);
            // The kind is written as an int after the version, and Read takes the values back in
            // the same order.
            w.Write((int)status_kind);
        }

        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int nVersion = r.ReadInt32();
            if (nVersion != 1)
                throw new Exception("バージョンの不一致 SkillParamCOMmgkEnhanceStatusAll");
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー SkillParamCOMmgkEnhanceStatusAll");

            int nsk = r.ReadInt32();
            // The kind comes from the stream, so a loaded skill takes on the saved variant's name,
            // details and conditions.
            this.status_kind = (SkillParameter.SkillKinds)nsk;
        }

        public static SkillParamCOMmgkEnhanceStatusAll ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamCOMmgkEnhanceStatusAll sk =
                new SkillParamCOMmgkEnhanceStatusAll();
            sk.Read(r);
            return sk;
        }

        public override object Clone()
        {
            SkillParamCOMmgkEnhanceStatusAll sk =
                new SkillParamCOMmgkEnhanceStatusAll();
            sk.status_kind = this.status_kind;
            sk.skill_level = this.skill_level;
            // Use counts are copied as well, so a clone keeps the remaining casts of the original.
            sk.max_uses = this.max_uses;
            sk.remains_uses = this.remains_uses;
            return sk;
        }

        public static string SName(SkillParameter.SkillKinds sk)
        {
            switch (sk)
            {
                case SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll:
                    return "力強さ強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll:
                    return "敏捷さ強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll:
                    return "器用さ強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll:
                    return "生命力強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll:
                    return "知能強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll:
                    return "精神力強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll:
                    return "魅力強化(全員)";

                case SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll:
                    return "運強化(全員)";

                // Kinds outside the eight enhance variants give null; SDetails then concatenates
                // it as an empty string.
                default:
                    return null;
            }
        }

        public static string SDetails(SkillParameter.SkillKinds sk)
        {
            return SName(sk) + "魔法は味方グループ全員のステータスパラメータを一定時間上昇させる魔法。\n"
                + "スキルレベルが高くなるほど継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString()
                + "\nステータスダメージを受けているときは、ステータスが正常値に戻る。";
        }

        /// <summary>
        /// A skill not yet learned is always learnable; a learned one only below level 5, so level
        /// 4 can rise and level 5 cannot. Unlike the anti-impediment skill, no character level is
        /// checked.
        /// </summary>
        public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk)
        {
            SkillParamCOMmgkEnhanceStatusAll spca =
                (SkillParamCOMmgkEnhanceStatusAll)
                cs.Skills.GetLearnedSkill(sk);

            if (spca == null)
                return true;

            if (spca.SkillLevel >= MaxLevel)
                return false;

            return true;
        }
    }

}
