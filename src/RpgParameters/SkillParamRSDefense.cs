using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 特殊(種族)の防御強化
	/// </summary>
	public class SkillParamRSDefense : SkillParamLearningLevel
	{
		#region メンバ

		/// <summary>
		/// スキルのマックスレベル
		/// </summary>
		public const int MaxLevel = 25;

		/// <summary>
		/// 種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;

		/// <summary>
		/// カテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceSpecial;

		/// <summary>
		/// 特技の種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RS_Defense;


		/// <summary>
		/// スキルの名前
		/// </summary>
		public static readonly string SName = "特殊(種族)の防御強化";

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamRSDefense()
			: base()
		{
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Passive; }
		}

		/// <summary>
		/// カテゴリ
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.RaceSpecial; }
		}

		/// <summary>
		/// 特技の種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.RS_Defense; }
		}

		/// <summary>
		/// 名前
		/// </summary>
		public override string SkillName
		{
			get { return SName; }
		}

		/// <summary>
		/// 特技の最大レベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return SkillParamRSDefense.MaxLevel; }
		}
		#endregion

		#region メソッド


		/// <summary>
		/// バイナリ書き込み
		/// </summary>
		/// <param name="w">書き込むストリーム</param>
		public override void Write(BinaryWriter w)
		{
			// Base data is written first and the version number after; Read follows the same
			// order, so the two must change together.
			base.Write(w);

			int version = 1;
			w.Write(version);
		}

		/// <summary>
		/// バイナリ読み込み
		/// </summary>
		/// <param name="r">読み込むストリーム</param>
		public override void Read(BinaryReader r)
		{
			base.Read(r);

			int n = r.ReadInt32();
			// Only version 1 is accepted. Any other value throws, and so does a stored level above
			// MaxLevel (25).
			if (n != 1)
			{
				throw new Exception("バージョンの不一致 SkillParamRSDefense");
			}

			if (this.skill_level > MaxLevel)
			{
				throw new Exception("読み込みエラー SkillParamRSDefense");
			}
		}

		/// <summary>
		/// バイナリ読み込みでのオブジェクト作成
		/// </summary>
		/// <param name="r">読み込むストリーム</param>
		/// <returns></returns>
		public static SkillParamRSDefense ReadCreate(BinaryReader r)
		{
			SkillParamRSDefense s = new SkillParamRSDefense();
			s.Read(r);
			return s;
		}

		/// <summary>
		/// クローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			SkillParamRSDefense s = new SkillParamRSDefense();
			// Only the skill level is copied.
			s.skill_level = this.skill_level;
			return s;
		}

		/// <summary>
		/// 取得条件判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnable(CharStatus cs)
		{
			// This uses the shared learning check, with this skill's own maximum of 25.
			return SkillParamLearningLevel.IsLearnable(cs, SkillParameter.SkillKinds.RS_Defense, MaxLevel);
		}

		//----- 装備条件関係メソッド -----

		/// <summary>
		/// 取得済み判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_Defense);
		}

		/// <summary>
		/// 防御補正
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static int GetDefense(CharStatus cs)
		{
			// This returns 0 before the lookup, so SkillList is indexed only for learned skills.
			if (!IsLearnedSkill(cs))
			{
				return 0;
			}
			SkillParamLearningLevel s = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.RS_Defense];
			
			// 5 defense per skill level, up to 125 at level 25.
			return s.SkillLevel * 5;
		}
		#endregion
	}
}
