/*
 * A common-class spell that grants a party member fire resistance. It reports fixed skill metadata
 * and computes its maximum uses from the caster's magic modifier and skill level. On use it
 * applies the target's ResistFire status with turns and points calculated from the caster. Binary
 * Write and Read add a version number after the base data, and the static helpers check the
 * character's learned skills.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters {
    public class SkillParamCOMmgkResistFire : SkillParamCOMmgkResistBase {

        public static readonly string SName = "レジストファイヤー";
        public static readonly string SDetails = "魔法使用対象者の炎ダメージを一定時間軽減させる魔法。\n" +
                                                 "スキルレベルが高くなるほど軽減するダメージが増え、継続する時間が延びる。" +
                                                 "最大スキルレベルは" + MaxLevel + "\n";
        /// <summary>
        /// Because MaxLevel is a const, SDetails above embeds 5 even though it is declared earlier
        /// in the file.
        /// </summary>
        public const int MaxLevel = 5;

        /// <summary>
        /// These constants repeat the values the override properties below return, so both must be
        /// changed together.
        /// </summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.COMmgk_ResistFire;

        public SkillParamCOMmgkResistFire() {
        }
        public SkillParamCOMmgkResistFire( CharStatus cs ) : base( cs ) {
        }

        public override SkillParameter.SkillTypes SkillType {
            get { return SkillParameter.SkillTypes.Magic; }
        }
        public override SkillParameter.SkillCategories SkillCategory {
            get { return SkillParameter.SkillCategories.ClassCommon; }
        }
        public override SkillParamMagic.MagicClasses MagicClass {
            get { return SkillParamMagic.MagicClasses.CommonMagic; }
        }
        public override SkillParameter.SkillKinds Skillkind {
            get { return SkillParameter.SkillKinds.COMmgk_ResistFire; }
        }
        public override string SkillName {
            get { return SName; }
        }
        public override string SkillDetails {
            get { return SDetails; }
        }
        // 魔法対象モード
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode {
            get { return SkillParamMagic.ApplyTargetModes.MyMember; }
        }

        // 最大スキルレベル
        public override int MaxSkillLevel {
            get { return MaxLevel; }
        }
        // 最大使用回数のベース値
        public override int BaseUses {
            get { return 5; }
        }
        // 魔法ランク
        public override int MagicRank {
            get { return 2; }
        }


        // 最大使用回数再計算
        public override void RecalcMaxUses( CharStatus cs ) {
            // Each full 50 points of modifier above 50 adds one use. For example, modifier 175
            // gives (175-50)/50 = 2, so at level 3 MaxUses is 5+2+3*2 = 13, and any modifier below
            // 100 adds nothing.
            int magic_mod = GetMagicMod( cs, true );
            magic_mod -= 50;
            if( magic_mod < 0 ) {
                magic_mod = 0;
            }
            magic_mod /= 50;

            MaxUses = BaseUses + magic_mod + SkillLevel * 2;
        }


        // 魔法使用
        public override bool UseMagic( CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp,
                                        Random rnd, RpgLogger log ) {
            // A missing target fails before any check, so no use is spent.
            if( cs_target == null ) {
                return false;
            }

            // A dead target is rejected before IsUsable, so the spell reports failure without
            // spending a use.
            if( cs_target.IsConditionDead ) {
                log.AddLine( cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった" );
                return false;
            }

            // 使用チェック
            if( IsUsable( cs_own, log ) == false ) {
                return false;
            }

            // The status is read by enum index, which depends on the array being ordered by kind.
            // The cast assumes that slot holds the ResistFire class.
            ConditionParamResistFire cparam = (ConditionParamResistFire)cs_target.CharCondition.ConditionParams[ (int)ConditionParameter.ConditionKinds.ResistFire ];
            if( cparam.IsAvailable ) {
                // Turns and resistance points both come from the caster, with 0 passed as the
                // second argument to each calculation.
                int resist_turn = CalcResistTurn( cs_own, 0, log );
                int resist_fc_point = CalcResistFCPoint( cs_own, 0, log );
                cparam.SetCondition( cs_target, resist_turn, resist_fc_point, log );
                log.AddLine( cs_target.CharName + "に" + MagicName + "を使用して炎抵抗を得た" );
            }
            else {
                // Even when the status is unavailable and nothing changes, execution continues to
                // spend a use and return true.
                log.AddLine( cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった" );
            }
            // Reached from both branches, so every cast on a living target that passes IsUsable
            // costs one use.
            RemainsUses--;
            return true;
        }



        /** ライタ */
        public override void Write( BinaryWriter w ) {
            base.Write( w );
            // The version is written after the base data, so Read has to consume the fields in
            // that same order.
            int ver = 1;
            w.Write( ver );
        }

        /** リーダ */
        public override void Read( BinaryReader r ) {
            base.Read( r );
            int ver = r.ReadInt32();
            // Only version 1 is accepted, and any other value throws before the skill level is
            // checked.
            if( ver != 1 ) {
                throw new Exception( "バージョンの不一致 SkillParamCOMmgkResistFire" );
            }

            // Levels above MaxLevel are rejected so that out-of-range data is never loaded.
            if( skill_level > MaxLevel ) {
                throw new Exception( "読み込みエラー SkillParamCOMmgkResistFire" );
            }
        }

        /** リーダ 生成含む*/
        public static new SkillParamCOMmgkResistFire ReadCreate( BinaryReader r ) {
            // The parameterless constructor leaves fields for Read to fill. The static method
            // hides the base ReadCreate, so calling it through this type returns this type.
            SkillParamCOMmgkResistFire skp = new SkillParamCOMmgkResistFire();
            skp.Read( r );
            return skp;
        }


        /** 深いコピーを作成する */
        public override object Clone() {
            // Level and both use counters are copied, which are the fields Write and Read persist
            // together with the base data.
            SkillParamCOMmgkResistFire skp = new SkillParamCOMmgkResistFire();
            skp.skill_level = skill_level;
            skp.max_uses = max_uses;
            skp.remains_uses = remains_uses;

            return skp;
        }


        /** 指定したステータスにスキルを追加可能か */
        public static bool IsLearnable( CharStatus cs ) {
            // A cast of null stays null, so a character who has not learned the skill passes the
            // first check and can learn it.
            SkillParamCOMmgkResistFire skp = (SkillParamCOMmgkResistFire)cs.Skills.GetLearnedSkill( SkillParameter.SkillKinds.COMmgk_ResistFire );
            if( skp == null ) {
                return true;
            }
            // Once MaxLevel is reached the skill cannot be raised further, so it is reported as
            // not learnable.
            if( skp.SkillLevel >= MaxLevel ) {
                return false;
            }
            return true;
        }
        /** 指定したステータスに指定したスキルを覚えているか */
        public static bool IsLearnedSkill( CharStatus cs ) {
            return cs.Skills.IsLearnedSkill( SkillParameter.SkillKinds.COMmgk_ResistFire );
        }

    }
}
