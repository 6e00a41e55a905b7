/*
 * Defines a passive minotaur racial skill whose level, capped at 5, becomes a flat reduction of
 * physical damage taken. Levels are learned one at a time behind a character-level gate, and
 * serialization stores the base data plus a version marker of 1, rejecting other versions or
 * levels above the cap on read.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	public class SkillParamRMinoDamageReduction : SkillParamLearningLevel
	{
		public static readonly string SName = "ミノタウロスのダメージ軽減(常時)";
		public static readonly string SDetails =
			"物理攻撃で受けたダメージを軽減するスキル。\n" +
			"スキルレベルが高くなるほどダメージを軽減量が上がる。" +
			"最大スキルレベルは" + MaxLevel.ToString();
		public  const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceMinotaur;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RMino_DamageReduction;
		
		public SkillParamRMinoDamageReduction() : base()
		{

		}
		
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.RaceMinotaur; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.RMino_DamageReduction; } }
		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamRMinoDamageReduction");
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamRMinoDamageReduction");
			}
		}

		public static SkillParamRMinoDamageReduction ReadCreate(BinaryReader r)
		{
			SkillParamRMinoDamageReduction t = new SkillParamRMinoDamageReduction();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			SkillParamRMinoDamageReduction t = new SkillParamRMinoDamageReduction();
			t.skill_level = this.skill_level;
			return t;
		}
		
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			int lv = GetSkillLevel(cs,SkillParameter.SkillKinds.RMino_DamageReduction);
			if (lv >= MaxLevel) return false;
			// Each next level needs a character level of at least twice the current skill level
			// plus two: skill 0 needs 2, skill 2 needs 6, skill 4 needs 10; at skill 5 the cap
			// check has already returned false.
			if (cs.CharLevel < lv * 2 + 2) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RMino_DamageReduction);
		}
        
        /// <summary>ダメージ軽減値の取得</summary>
        public static int GetDamageReduction(CharStatus cs)
        {
        	// An unlearned skill gives 0; otherwise the reduction equals the skill level, read by
        	// casting this kind's SkillList entry to SkillParamLearningLevel, so level 3 reduces
        	// damage by 3.
        	if(!IsLearnedSkill(cs)) return 0;
        	SkillParamLearningLevel slrn = (SkillParamLearningLevel)
        		cs.Skills.SkillList[SkillParameter.SkillKinds.RMino_DamageReduction];
        	return slrn.SkillLevel;
        } 
	}
}
