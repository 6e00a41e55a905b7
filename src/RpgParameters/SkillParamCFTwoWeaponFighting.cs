/*
 * Implements a passive fighter skill whose level decides which left-hand weapons may be paired
 * with the main weapon, and what attack-value and damage penalties apply to each hand.
 * IsEnableSkill ties these together: it finds the learned instance and asks IsEnableTWF whether
 * the equipped pair qualifies. GetSkill hands out the instance so the per-hand modifiers can be
 * read. Learning needs agility, dexterity and character level that grow with the level already
 * held.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamCFTwoWeaponFighting の概要の説明です。
	/// </summary>
	public class SkillParamCFTwoWeaponFighting : SkillParamLearningLevel
	{
		/// <summary>
		/// 名称
		/// </summary>
		public static readonly string SName ="二刀流戦闘";
		/// <summary>
		/// 解説
		/// </summary>
		public static readonly string SDetails ="近接武器を左右両方の手に装備できるようになり、"+
			"一度の攻撃で2回攻撃するようになる。\n"+
			"二刀流として装備する武器は軽量である必要がある、スキルレベルが高くなるにつれて緩和される。\n"+
			"攻撃値(成功確率)とダメージにペナルティがある、スキルレベルが高くなるにつれて緩和される。\n"+
			"習得するには敏捷さと器用さが必要\n"+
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
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_TwoWeaponFighting;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamCFTwoWeaponFighting():base()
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
			get{ return SkillParameter.SkillKinds.CF_TwoWeaponFighting; }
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
		/// 二刀流で左手から使用するために装備出来る重さかどうか
		/// </summary>
		public bool IsEquipableLeft(WeaponParameter wp)
		{
			//単手剣以外は不可能
			if( wp.WeaponType != WeaponParameter.WeaponTypes.Close ){ return false; }
			//スキルレベルで装備可能な重さが変わる
			switch( SkillLevel )
			{
				// Each level allows a left-hand weapon one weight rank heavier, from rank 2 at
				// level 1 up to rank 6 at level 5. At level 3, for example, a rank-4 weapon passes
				// and a rank-5 one fails.
				case 1:
					if( wp.WeightRank <= 2 ){ return true; }
					break;
				case 2:
					if( wp.WeightRank <= 3 ){ return true; }
					break;
				case 3:
					if( wp.WeightRank <= 4 ){ return true; }
					break;
				case 4:
					if( wp.WeightRank <= 5 ){ return true; }
					break;
				case 5:
					if( wp.WeightRank <= 6 ){ return true; }
					break;
			}
			// Reached when the weapon is too heavy for the level, or when the level is outside 1
			// to 5. At level 0, for example, no left-hand weapon is permitted.
			return false;
		}

		/// <summary>
		/// このスキルが有効かどうか
		/// </summary>
		public bool IsEnableTWF(CharStatus cs)
		{
			// Both hands must hold a weapon; with either slot empty the skill is not active.
			if( cs.WeaponParamMain != null && cs.WeaponParamLeft != null )
			{
				if( cs.WeaponParamMain.WeaponType != WeaponParameter.WeaponTypes.Close ) { return false; }
				// The main weapon must be a one-handed close weapon. The left weapon's type and
				// weight are then checked by IsEquipableLeft.
				if( cs.WeaponParamMain.IsTwoHanded ){ return false; }	//両手剣はだめ
				return IsEquipableLeft( cs.WeaponParamLeft );
			}
			return false;
		}

		/// <summary>
		/// 右手の攻撃努力値の修正値。右手では修正されてないがペナルティを与え存在感を出す。
		/// </summary>
		public int AttackModRight()
		{
			// The right-hand penalty shrinks by 5 per level and is gone from level 3 on. Levels 4
			// and 5 fall through to 0 below.
			switch( SkillLevel )
			{
				case 1:
					return -10;
				case 2:
					return -5;
				case 3:
					return 0;
			}
			return 0;
		}

		/// <summary>
		/// 左手の攻撃努力値の修正値。右手の攻撃値が使われる。
		/// </summary>
		public int AttackModLeft()
		{
			// The left hand starts at -20 and recovers 5 per level, so level 2 gives -15 and level
			// 5 gives 0.
			switch( SkillLevel )
			{
				case 1:
					return -20;
				case 2:
					return -15;
				case 3:
					return -10;
				case 4:
					return -5;
				case 5:
					return 0;
			}
			return 0;
		}

		/// <summary>
		/// 攻撃ダメージの修正　右手
		/// </summary>
		public int AttackDamageModRight( int dmg )
		{
			// The right hand's damage is unchanged at every level.
			return dmg;
		}
		/// <summary>
		/// 攻撃ダメージの修正　左手
		/// </summary>
		public int AttackDamageModLeft( int dmg )
		{
			switch( SkillLevel )
			{
				case 1:
				case 2:
					// Integer division rounds down, so 7 damage becomes 3.
					return dmg / 2;
				case 3:
				case 4:
					// The division runs before the multiplication, so the quarter is truncated
					// first: 10 gives 2 times 3, which is 6, and 7 gives 3.
					return dmg / 4 * 3;
				case 5:
					return dmg;
			}
			return dmg;
		}

		/// <summary>
		/// 保存する
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int version = 1;
			w.Write(version);
		}
		/// <summary>
		/// 読み込む
		/// </summary>
		public override void Read(BinaryReader r)
		{
			// Rejects, with an exception, a version tag other than 1 or a stored level above 5.
			base.Read(r);
			int version = r.ReadInt32();
			if( version != 1 ){ throw new Exception("バージョンの不一致 SkillParamCFTwoWeaponFighting");}
			if( skill_level > MaxLevel ){	throw new Exception("読み込みエラー SkillParamCFTwoWeaponFighting");	}
		}
		/// <summary>
		/// 保存するファイルから作成する
		/// </summary>
		public static SkillParamCFTwoWeaponFighting ReadCreate(BinaryReader r)
		{
			SkillParamCFTwoWeaponFighting p = new SkillParamCFTwoWeaponFighting();
			p.Read(r);
			return p;
		}


		/// <summary>
		/// 複製を作る
		/// </summary>
		public override object Clone()
		{
			SkillParamCFTwoWeaponFighting p = new SkillParamCFTwoWeaponFighting();
			p.skill_level = skill_level;
			return p;
		}

		/// <summary>
		/// このスキルを取得可能かどうか　props　Max5
		/// </summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// The requirements are based on the level already held, so each further level costs
			// more.
			int level = GetSkillLevel( cs,SkillParameter.SkillKinds.CF_TwoWeaponFighting );
			if( level >= MaxLevel ){ return false; }
			// Agility and dexterity must each reach 30 plus 10 per held level, and character level
			// must reach twice the held level. Holding level 2, this means 50 in each and
			// character level 4.
			if( cs.BaseParam.Agility < level * 10 + 30 || cs.BaseParam.Dexterity < level * 10 + 30 ){ return false; }
			if( cs.CharLevel < level * 2 ){ return false; }
			return true;
		}
		/// <summary>
		/// 既に取得済みがどうか
		/// </summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting));
		}
		/// <summary>
		/// このスキルが有効かどうか
		/// </summary>
		public static bool IsEnableSkill(CharStatus cs)
		{
			SkillParameter skill = cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
			if( skill == null ){ return false; }
			SkillParamCFTwoWeaponFighting twf = (SkillParamCFTwoWeaponFighting)skill;
			return twf.IsEnableTWF( cs );
		}
		/// <summary>
		/// 二刀流で使用可能ならば、スキルを返し、でなければnullを返す
		/// </summary>
		public static SkillParamCFTwoWeaponFighting GetSkill(CharStatus cs)
		{
			// Returns the learned instance, or null when the skill is not learned, without looking
			// at the equipment; IsEnableTWF is the equipment check.
			SkillParameter skill = cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
			if( skill == null ){ return null; }
			SkillParamCFTwoWeaponFighting twf = (SkillParamCFTwoWeaponFighting)skill;
			return twf;
		}
	}
}
