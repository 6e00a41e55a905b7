using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// Human 生命力係数！ スキル
	/// </summary>
	public class SkillParamRHumVitality : SkillParamLearningLevel
	{
		/// <summary>
		/// 最大スキルレベル
		/// </summary>
		public const int MaxLevel = 1;

		/// <summary>
		/// 定数	スキル種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		/// <summary>
		/// 定数	スキル分類
		/// </summary>
		public const SkillParameter.SkillCategories SCategory =
							SkillParameter.SkillCategories.RaceHuman;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds	SKind =
							SkillParameter.SkillKinds.RHum_Vitality;

		/// <summary>
		/// スキル　名前
		/// </summary>
		public static readonly string	SName = "人間の生命力";
		/// <summary>
		/// スキル 詳細
		/// </summary>
		public static readonly string	SDetails = "ステータスパラメータの生命力が増える。\n" +
						"スキルレベルが高いほど生命力が増える。" +
						"最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamRHumVitality()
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
			get { return SkillParameter.SkillCategories.RaceHuman; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.RHum_Vitality; }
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
		/// 最大スキルレベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		/// <summary>
		/// バイナリ Write
		/// </summary>
		/// <param name="w"></param>
		public override void Write(BinaryWriter w)
		{
			// Base data is written first, then this class's version field. Read consumes them in
			// the same order.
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
			if (ver != 1)
			{
				throw new System.Exception("バージョンの不一致 SkillParamRHumVitality");
			}

			// Only level 0 or 1 passes this check, since MaxLevel is 1. A higher stored level
			// throws.
			if (skill_level > MaxLevel)
			{
				throw new System.Exception(
					"読み込みエラー SkillParamRHumVitality");
			}
		}

		/// <summary>
		/// Read クラスインスタンス作成
		/// </summary>
		/// <param name="r">BinaryReader</param>
		/// <returns>新規に作成したクラスのインスタンス</returns>
		public static SkillParamRHumVitality ReadCreate(BinaryReader r)
		{
			SkillParamRHumVitality newinst = new SkillParamRHumVitality();
			newinst.Read(r);
			return newinst;
		}
		/// <summary>
		/// 自身の Deep Copy を作成して返す
		/// </summary>
		/// <returns>Deep Copy したインスタンス</returns>
		public override object Clone()
		{
			// Only skill_level is carried over to the new instance.
			SkillParamRHumVitality newinst = new SkillParamRHumVitality();
			newinst.skill_level = this.skill_level;
			return newinst;
		}
		/// <summary>
		/// スキルを修得できるか確認する
		/// </summary>
		/// <param name="cs">確認対象のキャラクタ</param>
		/// <returns>true : 修得可能,  false : 不可能</returns>
		public static bool IsLearnable(CharStatus cs)
		{
			int nowlevel = SkillParamLearningLevel.GetSkillLevel(cs,
								SkillParameter.SkillKinds.RHum_Vitality);

			// With MaxLevel 1, the skill can be learned only once.
			if (nowlevel >= MaxLevel)
			{	// 既に最大修得レベルに達している
				return false;
			}

			// The single level needs CharLevel 4 (0 × 4 + 4).
			if (cs.CharLevel < (nowlevel * 4 + 4))	// 現在レベル + キャラレベルでチェック
			{	// キャラクタのレベルが低い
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
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RHum_Vitality);
		}

		/// <summary>
		/// スキルを適用した場合の生命力の値を返す
		/// </summary>
		/// <param name="cs">対象キャラクタ</param>
		/// <returns>生命力 の値</returns>
		public static int GetVitality(CharStatus cs)
		{
			// An unlearned skill gives no bonus. The SkillList lookup runs only after this check.
			if (!IsLearnedSkill(cs))
			{
				return 0;
			}

			// スキルを取得
			SkillParamLearningLevel sk = (SkillParamLearningLevel)
										 cs.Skills.SkillList[SkillParameter.SkillKinds.RHum_Vitality];

			// At the only level, 1, this adds 10 Vitality.
			return (sk.SkillLevel * 10);
		}
	}
}
