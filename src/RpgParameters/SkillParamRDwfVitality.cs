/*
 * A passive dwarf racial skill that raises the vitality stat, with only two levels. GetVitality
 * returns 10 per level (0, 10 or 20). IsLearnable requires the skill to be below MaxLevel and
 * CharLevel to be at least mylvl*4+4, which is 4 for the first level and 8 for the second. Saving,
 * loading and cloning follow the shared pattern of a version number after the base data and a
 * copied level.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamRDwfVitality の概要の説明です。
	/// ドワーフの生命力
	/// </summary>
	public class SkillParamRDwfVitality : SkillParamLearningLevel
	{
		public static readonly string SName = "ドワーフの生命力";
		public static readonly string SDetails = "ステータスパラメータの生命力が増える。\n"
			+"スキルレベルが高いほど生命力が増える。最大スキルレベルは"+MaxLevel;

		public const int MaxLevel = 2;

		public const SkillTypes SType = SkillTypes.Passive;
		public const SkillCategories SCategory = SkillCategories.RaceDwarf;
		public const SkillKinds SKind = SkillKinds.RDwf_Vitality;


		public SkillParamRDwfVitality() : base() {  }

		public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.RaceDwarf; } }
		public override SkillKinds Skillkind { get { return SkillKinds.RDwf_Vitality; } }
		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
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
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamRDwfVitality");

			// Levels above 2 in saved data abort loading.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamRDwfVitality");
		}

		public static SkillParamRDwfVitality ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamRDwfVitality nw = new SkillParamRDwfVitality();
			nw.Read(r);
			return nw;
		}

		public override System.Object Clone()
		{
			SkillParamRDwfVitality newObj = new SkillParamRDwfVitality();

			newObj.skill_level = this.skill_level;

			return newObj;
		}

		public static bool IsLearnable(CharStatus cs)
		{
			//スキル取得時の条件を判定する

			int mylvl = SkillParamLearningLevel.GetSkillLevel(cs,SkillKinds.RDwf_Vitality);

			// A maxed skill is refused before the experience check, so at level 2 no CharLevel
			// makes it learnable.
			if(mylvl >= MaxLevel)
			{
				//すでに最大レベル
				return false;
			}

			//習得に必要な経験レベルチェック
			if(cs.CharLevel < mylvl*4+4)
			{
				//習得にはもっと経験を積む必要がある
				return false;
			}

			return true;
		}

		public static bool IsLearnedSkill(CharStatus cs)
		{
			// vitality をすでに習得しているならtrue
			return cs.Skills.IsLearnedSkill(SkillKinds.RDwf_Vitality);
		}

		//生命力取得
		public static int GetVitality(CharStatus cs)
		{
			if(!IsLearnedSkill(cs)) return 0;

			// The entry is cast to the base SkillParamLearningLevel rather than to this class,
			// since only SkillLevel is read.
			SkillParamLearningLevel p =
				(SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RDwf_Vitality];

			// For example, level 2 gives 20.
			return p.SkillLevel * 10;
		}
	}
}
