using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 僧侶の体力
	/// </summary>
	public class SkillParamCPHitPoint : SkillParamLearningLevel
	{
		#region メンバ

		/// <summary>
		/// スキルのマックスレベル
		/// </summary>
		public const int MaxLevel = 5;

		/// <summary>
		/// 種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;

		/// <summary>
		/// カテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;

		/// <summary>
		/// 特技の種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CP_HitPoint;

		/// <summary>
		/// スキルの名前
		/// </summary>
		public static readonly string SName = "僧侶の体力";

		/// <summary>
		/// 説明
		/// </summary>
		public static readonly string SDetails =
			"ヒットポイントが増える。\n" +
			"スキルレベルが高いほどヒットポイントが増える。" +
			"最大スキルレベルは" + MaxLevel.ToString();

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
			get { return SkillParameter.SkillCategories.ClassPriest; }
		}

		/// <summary>
		/// 特技の種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.CP_HitPoint; }
		}

		/// <summary>
		/// 名前
		/// </summary>
		public override string SkillName
		{
			get { return SName; }
		}

		/// <summary>
		/// 説明
		/// </summary>
		public override string SkillDetails
		{
			get { return SDetails; }
		}

		/// <summary>
		/// 特技の最大レベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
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
			// MaxLevel.
			if (n != 1)
			{
				throw new Exception("バージョンの不一致 SkillParamCPHitPoint");
			}

			if (this.skill_level > MaxLevel)
			{
				throw new Exception("読み込みエラー SkillParamCPHitPoint");
			}
		}

		/// <summary>
		/// バイナリ読み込みでのオブジェクト作成
		/// </summary>
		/// <param name="r">読み込むストリーム</param>
		/// <returns></returns>
		public static SkillParamCPHitPoint ReadCreate(BinaryReader r)
		{
			SkillParamCPHitPoint s = new SkillParamCPHitPoint();
			s.Read(r);
			return s;
		}

		/// <summary>
		/// クローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			SkillParamCPHitPoint s = new SkillParamCPHitPoint();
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
			int nextLvl = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CP_HitPoint);

			// A skill level of 0 needs character level 2, and 4 needs 10; at MaxLevel (5) nothing
			// more can be learned.
			if (nextLvl >= MaxLevel)
			{
				return false;
			}

			if (cs.CharLevel < nextLvl * 2 + 2)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 取得済み判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CP_HitPoint);
		}

		/// <summary>
		/// HP補正
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static int GetAddHP(CharStatus cs)
		{
			// This returns 0 before the lookup, so SkillList is indexed only for learned skills.
			if (!IsLearnedSkill(cs))
			{
				return 0;
			}
			SkillParamLearningLevel s = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CP_HitPoint];
			// 2 HP per skill level, up to 10 at MaxLevel.
			return s.SkillLevel * 2;
		}
		#endregion
	}
}
