/*
 * A passive special racial skill that adds luck, with a cap of 25 levels. GetLuck returns 10 per
 * level, so anywhere from 0 to 250, and returns 0 when the skill is not learned. IsLearnable hands
 * the decision to the inherited helper, passing this skill's kind and cap. Saving, loading and
 * cloning follow the shared version-and-level pattern.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamRSLuck の概要の説明です。
	/// 特殊(種族)の運
	/// </summary>
	public class SkillParamRSLuck : SkillParamLearningLevel
	{
		/// <summary>
		/// No details text is defined here, and SkillDetails is not overridden.
		/// </summary>
		public static readonly string SName = "特殊(種族)の運";

		public const int MaxLevel = 25;

		public const SkillTypes SType = SkillTypes.Passive;
		public const SkillCategories SCategory = SkillCategories.RaceSpecial;
		public const SkillKinds SKind = SkillKinds.RS_Luck;


		public SkillParamRSLuck() : base() {  }

		public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.RaceSpecial; } }
		public override SkillKinds Skillkind { get { return SkillKinds.RS_Luck; } }
		public override string SkillName { get { return SName; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }

		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			int ver = 1;

			//Version
			w.Write(ver);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);

			int ver = r.ReadInt32();
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamRSLuck");

			// Stored levels above 25 abort loading.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamRSLuck");
		}

		public static SkillParamRSLuck ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamRSLuck nw = new SkillParamRSLuck();
			nw.Read(r);
			return nw;
		}

		public override System.Object Clone()
		{
			SkillParamRSLuck newObj = new SkillParamRSLuck();

			newObj.skill_level = this.skill_level;

			return newObj;
		}

		public static bool IsLearnable(CharStatus cs)
		{
			// This calls the inherited three-argument overload, so the learning rule lives in the
			// base class.
			return IsLearnable(cs,SkillKinds.RS_Luck,MaxLevel);
		}

		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillKinds.RS_Luck);
		}

		//運取得
		public static int GetLuck(CharStatus cs)
		{
			if(!IsLearnedSkill(cs)) return 0;

			SkillParamLearningLevel p =
				(SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_Luck];

			// For example, level 25 gives 250.
			return p.SkillLevel * 10;
		}

	}
}
