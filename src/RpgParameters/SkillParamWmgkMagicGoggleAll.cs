/*
 * Implements a wizard spell that grants blindness resistance to every member of the caster's
 * group, with the duration growing with skill level. UseMagic checks usability, rolls for success,
 * then sets each member's ResistBlindness condition for CalcLongTurn turns when that condition is
 * available. Each cast consumes one use, whether it succeeds or fails the roll. Serialization
 * appends a version after the base data and rejects levels above 5 on load, and Clone copies the
 * level and use counters. IsLearnable has no character-level requirement and refuses only once the
 * learned level reaches 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 魔法 ウィザード
	/// 耐性を付与する魔法
	/// MP20 イカ墨
	/// レベルで永続時間増やすのみ
	/// </summary>
	public class SkillParamWmgkMagicGoggleAll : SkillParamCOMmgkResistBase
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
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_MagicGoggleAll;

		/// <summary>スキル名</summary>
		public static readonly string SName = "マジックゴーグルオール";
		/// <summary>スキルの説明</summary>
		public static readonly string SDetails = "味方グループが盲目にならないようにする魔法。\n" 
											+ "スキルレベルが高くなるほど継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString() + "\n";

		//---------------------------------------------------------------------

		/// <summary>デフォルトコンストラクタ</summary>
		public SkillParamWmgkMagicGoggleAll() : base()
		{
		}

		/// <summary>所持者情報付きコンストラクタ</summary>
		public SkillParamWmgkMagicGoggleAll( CharStatus cs ) : base( cs )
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
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Wmgk_MagicGoggleAll; } }

		/// <summary>スキル名を返す</summary>
		public override string SkillName { get { return SName; } }
		/// <summary>スキルの説明を返す</summary>
		public override string SkillDetails { get { return SDetails; } }

		/// <summary>魔法の対象モード</summary>
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode{ get { return SkillParamMagic.ApplyTargetModes.MyGroup; } }
		/// <summary>最大スキルレベル</summary>
		public override int MaxSkillLevel { get { return SkillParamWmgkMagicGoggleAll.MaxLevel; } }
		/// <summary>ランク</summary>
		public override int MagicRank { get { return 4; } }

		//---------------------------------------------------------------------

		/// <summary>魔法を使用</summary>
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
			//使用可能か
			if( !IsUsable( cs_own, log ) ) return false;
			//魔法が成功するか
			if( !IsMagicSuccess( cs_own, rnd, log ) ){
				// A failed roll still consumes a use, unlike a failed IsUsable check, which
				// returns before any use is spent; log is dereferenced without a null check, so a
				// logger must be passed.
				log.AddLine( cs_own.CharName + "は魔法を失敗した" );
				RemainsUses--;
				return false;
			}
			//効果
			foreach( CharStatus cs in mygrp.Members ){
				// The condition is fetched by using the enum value as an index into
				// ConditionParams and cast to the resistance type, so that slot must hold a
				// ConditionParamResistBlindness.
				ConditionParamResistBlindness cp_lr = (ConditionParamResistBlindness)cs.CharCondition.ConditionParams[ (int)ConditionParameter.ConditionKinds.ResistBlindness ];
				// A member whose resistance is unavailable is logged as unaffected and skipped;
				// the cast still counts as one use.
				if ( cp_lr.IsAvailable ){
					// The duration is recomputed for each member, always from the caster and not
					// from the member.
					int turn = CalcLongTurn( cs_own );
					cp_lr.SetCondition( cs, turn, rnd, log );
					log.AddLine( cs.CharName + "に" + MagicName + "を使用して盲目耐性を得た" );
				}else{
					log.AddLine( cs.CharName + "に" + MagicName + "を使用したが変化はなかった" );
				}
			}
			//魔法は使用され、消費される
			RemainsUses--;
			// One use is consumed per cast however many members were affected, and true is
			// returned even if none were.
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
			// Must stay in step with Read: base data first, then this version integer.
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
			// Unknown versions and levels above MaxLevel throw, so a bad stream is rejected
			// instead of loaded.
			if ( ver != 1 ) throw new Exception( "バージョンの不一致 SkillParamWmgkMagicGoggleAll" );
			//不正チェック
			if( SkillLevel > MaxLevel )throw new Exception("読み込みエラー SkillParamWmgkMagicGoggleAll");
		}

		/// <summary>
		/// Fills a default-constructed instance from the stream; exceptions from Read propagate to
		/// the caller.
		/// </summary>
		public static SkillParamWmgkMagicGoggleAll ReadCreate( BinaryReader r )
		{
			SkillParamWmgkMagicGoggleAll ret = new SkillParamWmgkMagicGoggleAll();
			ret.Read( r );
			return ret;
		}

		#endregion

		#region ICloneable メンバ

		/// <summary>複製</summary>
		/// <returns>複製されたインスタンス</returns>
		public override object Clone()
		{
			SkillParamWmgkMagicGoggleAll ret = new SkillParamWmgkMagicGoggleAll();
			// The level and both use counters are copied, so the clone keeps the same remaining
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
			SkillParamWmgkMagicGoggleAll nstyp = (SkillParamWmgkMagicGoggleAll)cs.Skills.GetLearnedSkill( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
			// A null lookup means the spell is not learned yet, which makes it learnable at once;
			// after that it stays learnable until its level reaches 5.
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
			return cs.Skills.IsLearnedSkill( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
		}
	}
}
