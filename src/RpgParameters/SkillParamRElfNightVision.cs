using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// Elf 暗視 スキル
	/// </summary>
	public class SkillParamRElfNightVision : SkillParameter
	{
		/// <summary>
		/// 定数	スキル種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		/// <summary>
		/// 定数	スキル分類
		/// </summary>
		public const SkillParameter.SkillCategories SCategory =
							SkillParameter.SkillCategories.RaceElf;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind =
							SkillParameter.SkillKinds.RElf_NightVision;

		/// <summary>
		/// スキル　名前
		/// </summary>
		public static readonly string SName = "エルフの暗視";
		/// <summary>
		/// スキル 詳細
		/// </summary>
		public static readonly string SDetails =
			"エルフは暗闇でも見える。視界不良になることはない。";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamRElfNightVision()
			: base()
		{
		}

		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			// These overrides return the same values as SType, SCategory and SKind. Keep both sets
			// in step.
			get { return SkillParameter.SkillTypes.Passive; }
		}
		/// <summary>
		/// スキルの分類
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.RaceElf; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.RElf_NightVision; }
		}
		/// <summary>
		/// スキル　名前
		/// </summary>
		public override string SkillName
		{
			get { return SName; }
		}
		/// <summary>
		/// スキル　詳細説明
		/// </summary>
		public override string SkillDetails
		{
			get { return SDetails; }
		}

		/// <summary>
		/// バイナリ Write
		/// </summary>
		/// <param name="w"></param>
		public override void Write(BinaryWriter w)
		{
			// This skill has no level, so only a version field follows the base data.
			base.Write(w);

			int ver = 1;
			w.Write(ver);
		}
		/// <summary>
		/// バイナリ Read
		/// </summary>
		/// <param name="r"></param>
		public override void Read(BinaryReader r)
		{
			base.Read(r);

			// Read after base.Read, matching the position where Write puts it.
			int ver = r.ReadInt32();
			// No level range check follows, because this class stores no level.
			if (ver != 1)
			{
				throw new System.Exception("バージョンの不一致 SkillParamRElfNightVision");
			}
		}

		/// <summary>
		/// Read クラスインスタンス作成
		/// </summary>
		/// <param name="r">BinaryReader</param>
		/// <returns>新規に作成したクラスのインスタンス</returns>
		public static SkillParamRElfNightVision ReadCreate(BinaryReader r)
		{
			SkillParamRElfNightVision newinst = new SkillParamRElfNightVision();
			newinst.Read(r);
			return newinst;
		}
		/// <summary>
		/// 自身の Deep Copy を作成して返す
		/// </summary>
		/// <returns>Deep Copy したインスタンス</returns>
		public override object Clone()
		{
			// This class holds no state of its own, so a fresh instance is the whole clone.
			SkillParamRElfNightVision newinst = new SkillParamRElfNightVision();
			return newinst;
		}
		/// <summary>
		/// スキルを修得できるか確認する
		/// </summary>
		/// <param name="cs">確認対象のキャラクタ</param>
		/// <returns>true : 修得可能,  false : 不可能</returns>
		public static bool IsLearnable(CharStatus cs)
		{
			// A one-time skill: it is learnable exactly while not yet learned, and has no
			// character level requirement.
			if (IsLearnedSkill(cs))
			{	// 既に最大修得レベルに達している
				return false;
			}
			return true;
		}
		/// <summary>
		/// スキルを修得しているか確認する
		/// </summary>
		/// <param name="cs">確認対象のキャラクタ</param>
		/// <returns>true : 修得している, false : 修得していない</returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RElf_NightVision);
		}
	}
}
