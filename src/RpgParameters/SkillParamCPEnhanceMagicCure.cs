/*
 * Defines a passive priest skill, capped at level 5, that strengthens healing magic. Other code
 * reads its level through GetLevel, which yields 0 for a character who has not learned it.
 * Learning the next level needs priest magic ability and character level that rise with the level
 * already held. Persistence writes the base data and then a version tag, and reading checks both
 * the tag and the level cap.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamCPEnhanceMagicCure の概要の説明です。
	/// </summary>
	public class SkillParamCPEnhanceMagicCure : SkillParamLearningLevel
	{
		/// <summary>
		/// 名称
		/// </summary>
		public static readonly string SName ="回復魔法強化";
		/// <summary>
		/// 解説
		/// </summary>
		public static readonly string SDetails ="回復魔法を使用すると回復量が増える。\n"+
			"スキルレベルが高いほど回復量が増える。"+
			"最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// 最大レベル
		/// </summary>
		public const int MaxLevel=5;

		/// <summary>
		/// スキル種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		/// <summary>
		/// スキルカテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CP_EnhanceMagicCure;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamCPEnhanceMagicCure():base()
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
			get{ return SkillParameter.SkillCategories.ClassPriest; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get{ return SkillParameter.SkillKinds.CP_EnhanceMagicCure; }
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
			// The version tag goes after the base data because Read takes them in that order.
			base.Write(w);
			int version = 1;
			w.Write(version);
		}

		/// <summary>
		/// 読み込む
		/// </summary>
		public override void Read(BinaryReader r)
		{
			// Loading fails with an exception on any tag other than 1 or a stored level above 5.
			base.Read(r);
			int version = r.ReadInt32();
			if( version != 1 ){ throw new Exception("バージョンの不一致 SkillParamCPEnhanceMagicCure");}
			if( skill_level > MaxLevel ){	throw new Exception("読み込みエラー SkillParamCPEnhanceMagicCure");	}
		}
		/// <summary>
		/// 保存するファイルから作成する
		/// </summary>
		public static SkillParamCPEnhanceMagicCure ReadCreate(BinaryReader r)
		{
			SkillParamCPEnhanceMagicCure p = new SkillParamCPEnhanceMagicCure();
			p.Read(r);
			return p;
		}

		/// <summary>
		/// 複製を作る
		/// </summary>
		public override object Clone()
		{
			SkillParamCPEnhanceMagicCure p = new SkillParamCPEnhanceMagicCure();
			// Only the level is carried over to the new instance.
			p.skill_level = skill_level;
			return p;
		}
		/// <summary>
		/// このスキルを取得可能かどうか　props　Max5
		/// </summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// The requirements below are based on the level already held.
			int level = GetSkillLevel(cs,SkillParameter.SkillKinds.CP_EnhanceMagicCure);
			if( level >= MaxLevel ){ return false; }
			// The priest magic value must reach 50 plus 10 per held level, and character level
			// must reach three times the held level. Holding level 1, this means 60 and character
			// level 3; holding level 0, it means 50 and any character level.
			if( cs.GetPriestMagicMod(true) < level * 10 + 50 ){ return false; }
			if( cs.CharLevel < level * 3 ){ return false; }
			return true;
		}
		/// <summary>
		/// 既に取得済みがどうか
		/// </summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CP_EnhanceMagicCure));
		}
		/// <summary>
		/// スキルレベルを取得する　取得してない場合は0を返す
		/// </summary>
		public static int GetLevel( CharStatus cs )
		{
			// Returning 0 early keeps the dictionary lookup below from running for an absent kind.
			if( !IsLearnedSkill(cs) ){	return 0;	}
			SkillParamLearningLevel ret = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CP_EnhanceMagicCure];
			// The skill is cast to the shared level-based type, since only the level is needed
			// here.
			return ret.SkillLevel;
		}
	}
}
