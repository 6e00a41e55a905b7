/*
 * Defines a passive fighter skill whose level, up to 10, becomes a percentage resistance to having
 * an action interrupted when a blow is blocked. The instance only stores its level. The static
 * helpers look the skill up in a character's learned skills, so callers read the resistance
 * through GetDefenceAntiImpediment. Persistence appends a version tag after the base data, and
 * ReadCreate builds an empty instance and then fills it from the stream.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamCFDefenceAntiImpediment の概要の説明です。
	/// </summary>
	public class SkillParamCFDefenceAntiImpediment : SkillParamLearningLevel
	{
		/// <summary>
		/// 名称
		/// </summary>
		public static readonly string SName ="戦士の防御時の妨害耐性強化";
		/// <summary>
		/// 解説
		/// </summary>
		public static readonly string SDetails ="戦闘時に敵の攻撃を受けた場合、行動を妨害される場合がある。\n"+
			"妨害された場合、攻撃や魔法などの行動ができなくなるが、"+
			"このスキルは妨害される確率を減らすものである。\n"+
			"ただし、このスキルは敵の攻撃を防御判定した場合(受け止めた場合)にしか効果はない。\n"+
			"スキルレベルが高いほど妨害される確率は減る。"+
			"最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// 最大レベル
		/// </summary>
		public const int MaxLevel=10;


		/// <summary>
		/// スキル種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		/// <summary>
		/// スキルカテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_DefenceAntiImpediment;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamCFDefenceAntiImpediment():base()
		{
		}

		/// <summary>
		/// スキル種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			get{ return SkillParameter.SkillTypes.Passive; }
		}
		/// <summary>
		/// スキルカテゴリ
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get{ return SkillParameter.SkillCategories.ClassFighter; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get{ return SkillParameter.SkillKinds.CF_DefenceAntiImpediment; }
		}
		/// <summary>
		/// スキル名
		/// </summary>
		public override string SkillName
		{
			get{	return SName; }
		}
		/// <summary>
		/// 解説
		/// </summary>
		public override string SkillDetails
		{
			get{	return SDetails; }
		}

		/// <summary>
		/// 最大レベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get{	return MaxLevel; }
		}

		/// <summary>
		/// 保存する
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			// The base data is written first and the version tag after it, because Read consumes
			// them in that same order; swapping them would misalign the stream.
			base.Write(w);
			int version = 1;
			w.Write(version);
		}

		/// <summary>
		/// 読み込む
		/// </summary>
		public override void Read(BinaryReader r)
		{
			// Reads the base data, then checks the tag written by Write. A tag other than 1, or a
			// stored level above 10, stops loading with an exception instead of yielding an
			// out-of-range skill.
			base.Read(r);
			int version = r.ReadInt32();
			if( version != 1 ){ throw new Exception("バージョンの不一致 SkillParamCFDefenceAntiImpediment");}
			if( skill_level > MaxLevel ){	throw new Exception("読み込みエラー SkillParamCFDefenceAntiImpediment");	}
		}
		/// <summary>
		/// 保存するファイルから作成する
		/// </summary>
		public static SkillParamCFDefenceAntiImpediment ReadCreate(BinaryReader r)
		{
			SkillParamCFDefenceAntiImpediment p = new SkillParamCFDefenceAntiImpediment();
			p.Read(r);
			return p;
		}
		/// <summary>
		/// 複製を作る
		/// </summary>
		public override object Clone()
		{
			SkillParamCFDefenceAntiImpediment p = new SkillParamCFDefenceAntiImpediment();
			// Only the level is carried over to the new instance.
			p.skill_level = skill_level;
			return p;
		}
		/// <summary>
		/// このスキルを取得可能かどうか　props　Max10
		/// </summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// Passes this skill's kind and its cap of 10 to the shared level-based check in the
			// base class.
			return SkillParamLearningLevel.IsLearnable( cs, SkillParameter.SkillKinds.CF_DefenceAntiImpediment, MaxLevel );
		}
		/// <summary>
		/// 既に取得済みがどうか
		/// </summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_DefenceAntiImpediment));
		}
		/// <summary>
		/// 防御時の妨害耐性(%) 80%以上はべないので最高スキルレベルでも耐性が100%になるわけではない
		/// </summary>
		public static int GetDefenceAntiImpediment( CharStatus cs )
		{
			// A character without the skill gets no resistance, and this early return also keeps
			// the dictionary lookup below from running for an absent kind.
			if( !IsLearnedSkill(cs) ){	return 0;	}
			SkillParamLearningLevel ret = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_DefenceAntiImpediment];
			// Each level adds 20 points, so level 3 returns 60.
			return ret.SkillLevel * 20;
		}
	}
}
