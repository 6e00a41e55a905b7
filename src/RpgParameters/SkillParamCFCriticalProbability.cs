/*
 * Passive fighter skill that raises the chance of a critical hit: GetCriticalProb returns twice
 * the learned level, or 0 when the skill is unlearned. It is saved after the base skill data with
 * its own version number 1, and loading rejects levels above MaxLevel.
 */
using System;
using System.IO;

namespace RpgParameters
{
	public class SkillParamCFCriticalProbability : SkillParamLearningLevel
	{
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_CriticalProbability;
		
		public static readonly string SName = "クリティカル強化(機会)";
		public static readonly string SDetails =
			"攻撃が命中した場合のクリティカル(急所攻撃)判定でクリティカルになる確率を上げるスキル。\n" +
			"スキルレベルが高いほどクリティカル確率は上がる。\n" +
			"習得には器用さが必要。最大スキルレベルは" + SkillParamCFCriticalProbability.MaxLevel.ToString();

		public SkillParamCFCriticalProbability()
			: base()
		{
		}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParamCFCriticalProbability.SType; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParamCFCriticalProbability.SCategory; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParamCFCriticalProbability.SKind; }
		}
		public override string SkillName
		{
			get { return SkillParamCFCriticalProbability.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamCFCriticalProbability.SDetails; }
		}

		public override int MaxSkillLevel
		{
			get { return SkillParamCFCriticalProbability.MaxLevel; }
		}


		// クラス ==============================
		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			// Read expects this int right after the base data, so Write and Read must change
			// together.
			int ver = 1;
			w.Write(ver);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) { throw (new Exception("バージョンの不一致 SkillParamCFCriticalProbability")); }
			// Checked after the base read has filled skill_level, so a level over 5 in the stream
			// throws.
			if (this.skill_level > SkillParamCFCriticalProbability.MaxLevel) { throw (new Exception("読み込みエラー SkillParamCFCriticalProbability")); }
		}
		public static SkillParamCFCriticalProbability ReadCreate(BinaryReader r)
		{
			SkillParamCFCriticalProbability skill = new SkillParamCFCriticalProbability();
			skill.Read(r);
			return skill;
		}
		public override object Clone()
		{
			SkillParamCFCriticalProbability skill = new SkillParamCFCriticalProbability();
			// Only the level is copied.
			skill.skill_level = this.skill_level;
			return skill;
		}
		/// <summary>
		/// Requirements grow with the current level lv: Dexterity of at least lv×10+30 and a
		/// character level of at least lv×2. E.g. at lv 2, learning level 3 needs Dexterity 50 and
		/// character level 4; at lv 5 nothing more can be learned.
		/// </summary>
		public static bool IsLearnable(CharStatus cs)
		{
			int lv = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CF_CriticalProbability);
			if (lv >= SkillParamCFCriticalProbability.MaxLevel)
			{
				return false;
			}

			if (cs.BaseParam.Dexterity < lv * 10 + 30)
			{
				return false;
			}
			if (cs.CharLevel < (lv * 2))
			{
				return false;
			}
			return true;
		}
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_CriticalProbability);
		}

		public static int GetCriticalProb(CharStatus cs)
		{
			if (!IsLearnedSkill(cs)) { return 0; }
			// The cast assumes the entry stored under this kind is this class.
			SkillParamCFCriticalProbability skill = (SkillParamCFCriticalProbability)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_CriticalProbability];
			// Level 5 gives 10.
			return skill.SkillLevel * 2;
		}

	}
}
