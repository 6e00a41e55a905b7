/*
 * A passive dwarf racial skill that adds hit points in proportion to its level. GetAddHP gives 3
 * per level and 0 when the skill is not learned. IsLearnable allows another level only below
 * MaxLevel and only once the character's level reaches twice the current skill level plus 2. Write
 * and Read wrap the base data with a version number, and Clone copies only the level.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamRDwfHitPoint の概要の説明です。
	/// ドワーフの体力
	/// </summary>
	public class SkillParamRDwfHitPoint : SkillParamLearningLevel
	{
		public static readonly string SName = "ドワーフの体力";
		/// <summary>
		/// MaxLevel is concatenated into the text, so the shown maximum follows the constant.
		/// </summary>
		public static readonly string SDetails = "ヒットポイントが増える。\n"
			+"スキルレベルが高いほどヒットポイントが増える。最大スキルレベルは"+MaxLevel;

		public const int MaxLevel = 5;

		public const SkillTypes SType = SkillTypes.Passive;
		public const SkillCategories SCategory = SkillCategories.RaceDwarf;
		public const SkillKinds SKind = SkillKinds.RDwf_HitPoint;

		public SkillParamRDwfHitPoint() : base() {  }

		public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.RaceDwarf; } }
		public override SkillKinds Skillkind { get { return SkillKinds.RDwf_HitPoint; } }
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
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamRDwfHitPoint");

			// Levels above MaxLevel in saved data abort loading.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamRDwfHitPoint");
		}

		public static SkillParamRDwfHitPoint ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamRDwfHitPoint nw = new SkillParamRDwfHitPoint();
			nw.Read(r);
			return nw;
		}

		public override System.Object Clone()
		{
			SkillParamRDwfHitPoint newObj = new SkillParamRDwfHitPoint();

			// Only skill_level is copied, since this passive skill tracks no use counts.
			newObj.skill_level = this.skill_level;

			return newObj;
		}

		public static bool IsLearnable(CharStatus cs)
		{
			//スキル取得時の条件を判定する

			int mylvl = SkillParamLearningLevel.GetSkillLevel(cs,SkillKinds.RDwf_HitPoint);

			// A maxed skill is refused first. After that, CharLevel must be at least mylvl*2+2: at
			// skill level 0 that is 2, at level 2 it is 6, and at level 4 it is 10.
			if(mylvl >= MaxLevel)
			{
				//すでに最大レベル
				return false;
			}

			//習得に必要な経験レベルチェック
			if(cs.CharLevel < mylvl*2+2)
			{
				//習得にはもっと経験を積む必要がある
				return false;
			}

			return true;
		}

		public static bool IsLearnedSkill(CharStatus cs)
		{
			// hitpoint をすでに習得しているならtrue
			return cs.Skills.IsLearnedSkill(SkillKinds.RDwf_HitPoint);
		}

		//追加ヒットポイント取得
		public static int GetAddHP(CharStatus cs)
		{
			// An unlearned skill yields 0, so the lookup and cast below run only when the entry
			// exists.
			if(!IsLearnedSkill(cs)) return 0;

			SkillParamRDwfHitPoint p =
				(SkillParamRDwfHitPoint)cs.Skills.SkillList[SkillKinds.RDwf_HitPoint];

			// Three hit points per level, so level 5 adds 15.
			return p.SkillLevel * 3;

		}

	}
}
