/*
 * Magic skill that raises the magic resistance of the caster's group for a computed duration, with
 * up to five levels. UseMagic checks that the caster can cast and computes one duration and one
 * strength from the caster. It applies them to each living member whose resist-magic condition is
 * available, logs the outcome per member, then consumes a use. Write and Read store the base
 * fields plus a version number, and Read rejects a wrong version or an out-of-range level.
 * IsLearnable allows learning until the maximum level.
 */
using System;
using System.IO;

namespace RpgParameters
{
	public class SkillParamCOMmgkResistMagicAll : SkillParamCOMmgkResistBase
	{
        public static readonly string SName = "レジストマジックオール";
        /// <summary>
        /// MaxLevel is a const, so its value is substituted at compile time and the description
        /// gets 5 even though the field is declared below this initializer.
        /// </summary>
        public static readonly string SDetails = "味方グループ全員の魔法耐性を一定時間上昇させる魔法。\n" +
                                                "魔法耐性が上昇することで一部の魔法(基本的にダメージを与える魔法以外)が効かなくなる確率が高くなる。\n" +
                                                "スキルレベルが高くなるほど魔法耐性が上昇し、継続する時間が延びる。" +
                                                "最大スキルレベルは" + MaxLevel + "\n";

        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.CommonMagic;

        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.COMmgk_ResistMagicAll;

        public SkillParamCOMmgkResistMagicAll() : base()
        {
        }

        public SkillParamCOMmgkResistMagicAll(CharStatus cs)
            : base(cs)
        {
        }

        // Public Property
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
            get { return SkillParameter.SkillKinds.COMmgk_ResistMagicAll; }
        }
        public override string SkillName
        {
            get { return SName; }
        }
        public override string SkillDetails
        {
            get { return SDetails; }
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


        //////////////////////////////////////////////////////////////
        // Public Function
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // When the caster cannot use the skill, nothing is applied, no use is consumed, and
            // false is returned.
            if (!IsUsable(cs_own, log))
            {
                return false;
            }

            // Duration and strength are computed once from the caster, so every affected member
            // receives the same values.
            int time = CalcResistTurn(cs_own, 0, log);
            int point = CalcResistMagicPoint(cs_own, 0, log);
            string msg;

            foreach (CharStatus cs in mygrp.Members)
            {
                // Dead members are skipped silently, with no log line.
                if (!cs.IsConditionDead)
                {
                    // The condition slot is looked up by the enum's integer value, and the cast
                    // expects that slot to hold a ConditionParamResistMagic.
                    ConditionParamResistMagic condition = (ConditionParamResistMagic)cs.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.ResistMagic];
                    if (condition.IsAvailable)
                    {
                        condition.SetCondition(cs, time, point, log);
                        msg = cs.CharName + "に" + MagicName + "を使用して魔法抵抗を与えた";
                        log.AddLine(msg);
                    }
                    else
                    {
                        // When the condition is not available, the member is left unchanged and
                        // only a message is logged.
                        msg = cs.CharName + "に" + MagicName + "を使用したが変化はなかった";
                        log.AddLine(msg);
                    }
                }
            }
            // One use is consumed per cast, even when no member was changed.
            RemainsUses--;

            return true;
        }



        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            // Version 1 is written after the base fields, and Read expects exactly this value in
            // the same position.
            int ver = 1;
            w.Write(ver);

        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 " + "SkillParamCOMmgkResistMagicAll");
            }
            // Stored data whose level exceeds MaxLevel is rejected.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー " + "SkillParamCOMmgkResistMagicAll" );
            }
        }

        /// <summary>
        /// Builds an empty instance with the parameterless constructor and fills it from the
        /// stream, so any exception from Read reaches the caller.
        /// </summary>
        public static SkillParamCOMmgkResistMagicAll ReadCreate(BinaryReader r)
        {
            SkillParamCOMmgkResistMagicAll skill = new SkillParamCOMmgkResistMagicAll();
            skill.Read(r);
            return skill;
        }

        public override object Clone()
        {
            // The copy carries only the level and the two use counters.
            SkillParamCOMmgkResistMagicAll param = new SkillParamCOMmgkResistMagicAll();
            param.skill_level = this.skill_level;
            param.max_uses = this.max_uses;
            param.remains_uses = this.remains_uses;
            return param;
        }


        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamCOMmgkResistMagicAll skill;
            skill = (SkillParamCOMmgkResistMagicAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
            // With no learned instance the skill can be learned; otherwise it stays learnable
            // until its level reaches MaxLevel, e.g. level 4 returns true and level 5 returns
            // false.
            if (skill == null)
            {
                return true;
            }
            else
            {
                if (skill.SkillLevel >= MaxLevel)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
        }
    }
}
