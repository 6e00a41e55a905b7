/*
 * A passive Minotaur race skill whose level, capped at 4, adds 10 strength per level. The static
 * helpers work from a CharStatus: IsLearnable compares the stored level with the cap and a
 * character-level gate, and GetStrength reads the learned instance from the character's skill
 * list. Read must mirror Write: the base header first, then a version int that must be 1.
 */
namespace RpgParameters
{
	using RpgParameters;

	// ミノタウロス種族スキル 力の強さ
	public class SkillParamRMinoStrength : SkillParamLearningLevel
	{
		public static readonly string SName = "ミノタウロスの力強さ";
		/// <summary>
		/// MaxLevel is a const, so it is already 4 during static initialisation and the text ends
		/// in 4.
		/// </summary>
		public static readonly string SDetails = "ステータスパラメータの力強さが増える。\n"
					   + "スキルレベルが高いほど力強さが増える。" + "最大スキルレベルは" + MaxLevel.ToString();
		public const int MaxLevel = 4;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceMinotaur;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RMino_Strength;
		public SkillParamRMinoStrength()
			: base()
		{
		}
		// スキルの種類 
		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Passive; }
		}
		// カテゴリ取得
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.RaceMinotaur; }
		}
		// スキルの記号取得
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.RMino_Strength; }
		}
		// スキル名取得
		public override string SkillName
		{
			get
			{
				return SName;
			}
		}
		// スキルの説明取得
		public override string SkillDetails
		{
			get
			{
				return SDetails;
			}
		}
		// スキルレベルの最大値取得
		public override int MaxSkillLevel
		{
			get
			{
				return MaxLevel;
			}
		}
		// 要素の書き込み
		public override void Write(System.IO.BinaryWriter w)
		{
			// ヘッダ
			base.Write(w);
			// バージョン
			int v = 1; w.Write(v);
		}
		// 要素の読み込み
		public override void Read(System.IO.BinaryReader r)
		{
			// ヘッダ
			base.Read(r);
			// バージョン
			int v = 1; v = r.ReadInt32();
			if (v != 1)
			{
				throw new System.Exception("バージョンの不一致 SkillParamRMinoStrength");
			}
			// スキルレベル
			if (this.skill_level > MaxLevel)
			{
				// A level above 4 loaded by the base class is rejected, which keeps every loaded
				// instance within the cap.
				throw new System.Exception("読み込みエラー SkillParamRMinoStrength");
			}
		}
		// インスタンス生成
		public static SkillParamRMinoStrength ReadCreate(System.IO.BinaryReader r)
		{
			var sp = new SkillParamRMinoStrength();
			sp.Read(r);
			return sp;
		}
		// クローン
		public override object Clone()
		{
			var sp = new SkillParamRMinoStrength();
			sp.skill_level = this.skill_level;
			return sp;
		}
		// 修得可能か
		public static bool IsLearnable(CharStatus cs)
		{
			int lvl = SkillParamLearningLevel.GetSkillLevel(cs, SKind);
			if (lvl >= MaxLevel)
			{
				return false;
			}
			// Each step needs four more character levels: going from level 0 to 1 needs CharLevel
			// 4, from 1 to 2 needs 8, from 3 to 4 needs 16; at level 4 the cap check has already
			// returned false.
			if (cs.CharLevel < (lvl * 4 + 4))
			{
				return false;
			}
			return true;
		}
		// 修得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RMino_Strength);
		}
		// 力の強さ
		public static int GetStrength(CharStatus cs)
		{
			if (!IsLearnedSkill(cs))
			{
				return 0;
			}
            SkillParamLearningLevel skp = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.RMino_Strength];
			// 10 per level, so at most 40 at the cap; the cast requires the stored entry to be a
			// SkillParamLearningLevel or it throws.
			return skp.SkillLevel * 10;
		}

	}
}
