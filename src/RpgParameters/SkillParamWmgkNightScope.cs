/*
 * Implements a wizard spell that gives one living ally resistance to low visibility for a number
 * of turns that grows with skill level; it can also be used while traveling. UseMagic rejects a
 * missing or dead target before IsUsable and the success roll, so those cases spend no use, while
 * a failed roll spends one. On success it sets the target's ResistLowVisibility condition for
 * CalcLongTurn turns when that condition is available, and it always consumes a use. Binary I/O
 * and Clone follow the same pattern as the other skills here: base data and then version 1, the
 * level capped at 5 on load, and the level plus use counters copied.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 魔法 ウィザード
	/// 暗視能力を付与する魔法
	/// MP5 イカ墨
	/// レベルで永続時間増やすのみ
	/// </summary>
	public class SkillParamWmgkNightScope : SkillParamMagic
	{
		/// <summary>このスキルの最大レベル</summary>
		public const int MaxLevel = 5;

		/// <summary>このクラスのスキルの大カテゴリ</summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

		/// <summary>このクラスのスキルの中カテゴリ</summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;

		/// <summary>この魔法のクラス種別</summary>
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;

		/// <summary>このクラスのスキルの小カテゴリ</summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_NightScope;

		/// <summary>スキル名</summary>
		public static readonly string SName = "ナイトスコープ";
		/// <summary>スキルの説明</summary>
		public static readonly string SDetails = "魔法使用対象に一時的に暗視能力を与える魔法。\n" 
										+ "暗視能力によって視界不良耐性を得ることができる。\n"
										+ "スキルレベルが高いほど魔法が継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString();

		//---------------------------------------------------------------------

		/// <summary>デフォルトコンストラクタ</summary>
		public SkillParamWmgkNightScope() : base()
		{
		}

		/// <summary>所持者情報付きコンストラクタ</summary>
		public SkillParamWmgkNightScope( CharStatus cs ) : base( cs )
		{
		}

		//---------------------------------------------------------------------

		/// <summary>スキルの大カテゴリ</summary>
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
		/// <summary>スキルの中カテゴリ</summary>
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
		/// <summary>スキルのクラス種別</summary>
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.WizardMagic; } }
		/// <summary>スキルの小カテゴリ</summary>
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Wmgk_NightScope; } }

		/// <summary>スキル名を返す</summary>
		public override string SkillName { get { return SName; } }
		/// <summary>スキルの説明を返す</summary>
		public override string SkillDetails { get { return SDetails; } }

		/// <summary>魔法の対象モード</summary>
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode{ get { return SkillParamMagic.ApplyTargetModes.MyMember; } }
		/// <summary>魔法の効果範囲</summary>
		public override int EffectiveRange { get { return 3; } }
		/// <summary>最大スキルレベル</summary>
		public override int MaxSkillLevel { get { return SkillParamWmgkNightScope.MaxLevel; } }
		/// <summary>移動中使用可能</summary>
		public override bool IsUsableCamp { get { return true; } }
		/// <summary>ランク</summary>
		public override int MagicRank { get { return 3; } }
		/// <summary>魔法の種類</summary>
		public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return SkillParamMagic.MagicEffectKinds.CureCondition; } }

		//---------------------------------------------------------------------

		/// <summary>
		/// 魔法を使用
		/// MP消費は外部で行う事にする
		/// </summary>
		/// <param name="cs_own">自分自身</param>
		/// <param name="cs_target">ターゲット</param>
		/// <param name="mygrp">魔法使用側のグループ</param>
		/// <param name="enegrp">敵側のグループ</param>
		/// <param name="rnd">乱数</param>
		/// <param name="log">ログ</param>
		/// <returns>魔法が成功したか</returns>
		public override bool UseMagic( CharStatus cs_own, CharStatus cs_target,
																	CharGroup mygrp, CharGroup enegrp,
																	Random rnd, RpgLogger log )
		{
			//ターゲットが指定されていない場合は使用しない
			if ( cs_target == null ) return false;
			//ターゲットが死んでいたら使用しない
			if ( cs_target.IsConditionDead ){
				// A dead target is logged and rejected before usability is checked, so no use is
				// spent; a null target above returns false without logging.
				log.AddLine( cs_target.CharName +"は死んでいるため" + MagicName + "は使えなかった" );
				return false;
			}
			//使用可能か
			if( !IsUsable( cs_own, log ) ) return false;
			//魔法が成功するか
			if( !IsMagicSuccess( cs_own, rnd, log ) ){
				// A failed roll spends a use and returns false; log is dereferenced here, so it
				// must not be null on this path.
				log.AddLine( cs_own.CharName + "は魔法を失敗した" );
				RemainsUses--;
				return false;
			}
			//効果
			ConditionParamResistLowVisibility cp_lr = (ConditionParamResistLowVisibility)cs_target.CharCondition.ConditionParams[ (int)ConditionParameter.ConditionKinds.ResistLowVisibility ];
			if ( cp_lr.IsAvailable ){
				// The duration comes from the caster through CalcLongTurn, not from the target.
				int turn = CalcLongTurn( cs_own );
				cp_lr.SetCondition( cs_target, turn, rnd, log );
				log.AddLine( cs_target.CharName + "に" + MagicName + "を使用して視界不良耐性を得た" );
			}else{
				// An unavailable resistance still counts as a cast: the use below is consumed and
				// true is returned.
				log.AddLine( cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった" );
			}
			//魔法は使用され、消費される
			RemainsUses--;
			return true;
		}

		#region IRpgCharBinRWable メンバ

		/// <summary>キャラのバイナリ情報を保存する</summary>
		/// <param name="w">書き込み先</param>
		public override void Write( BinaryWriter w )
		{
			//基底クラス
			base.Write( w );
			//バージョン番号
			int ver = 1;
			// Write and Read must keep this order: base data, then the version.
			w.Write( ver );
		}

		/// <summary>キャラのバイナリ情報を復元する</summary>
		/// <param name="r">読み込み先</param>
		public override void Read( BinaryReader r )
		{
			//基底クラス
			base.Read( r );
			//バージョン番号
			int ver = r.ReadInt32();
			// Rejects any version other than 1 and any stored level above 5.
			if ( ver != 1 ) throw new Exception( "バージョンの不一致 SkillParamWmgkNightScope" );
			//不正チェック
			if( SkillLevel > MaxLevel )throw new Exception("読み込みエラー SkillParamWmgkNightScope");
		}

		/// <summary>
		/// Fills a default-constructed instance through Read; if Read throws, no instance is
		/// returned.
		/// </summary>
		public static SkillParamWmgkNightScope ReadCreate( BinaryReader r )
		{
			SkillParamWmgkNightScope ret = new SkillParamWmgkNightScope();
			ret.Read( r );
			return ret;
		}

		#endregion

		#region ICloneable メンバ

		/// <summary>複製</summary>
		/// <returns>複製されたインスタンス</returns>
		public override object Clone()
		{
			SkillParamWmgkNightScope ret = new SkillParamWmgkNightScope();
			// Copies the level and use counters, so the clone keeps the same number of remaining
			// casts.
			ret.skill_level		= this.skill_level;
			ret.max_uses		= this.max_uses;
			ret.remains_uses	= this.remains_uses;
			return ret;
		}

		#endregion

		//---------------------------------------------------------------------

		/// <summary>
		/// 習得可能か
		/// </summary>
		/// <param name="cs">キャラクターステータス</param>
		/// <returns>習得可能か</returns>
		public static bool IsLearnable( CharStatus cs )
		{
			//習得中
			SkillParamWmgkNightScope nstyp = (SkillParamWmgkNightScope)cs.Skills.GetLearnedSkill( SkillParameter.SkillKinds.Wmgk_NightScope );
			// Null from the learned-skill lookup means the spell is not learned yet, so the first
			// level has no requirement; a learned spell is refused once its level reaches 5.
			if ( nstyp == null ) return true;
			//レベル最大
			if( nstyp.SkillLevel>=MaxLevel ) return false;
			//習得可能
			return true;
		}

		/// <summary>
		/// 習得しているか
		/// </summary>
		/// <param name="cs">キャラクターステータス</param>
		/// <returns>習得しているか</returns>
		public static bool IsLearnedSkill( CharStatus cs )
		{
			return cs.Skills.IsLearnedSkill( SkillParameter.SkillKinds.Wmgk_NightScope );
		}
	}
}
