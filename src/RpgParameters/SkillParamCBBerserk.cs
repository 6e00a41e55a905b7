using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamCBBerserk の概要の説明です。
	/// </summary>
	public class SkillParamCBBerserk : SkillParamMagic
	{
		/// <summary>
		/// 名称
		/// </summary>
		public static readonly string SName ="バーサーク";
		/// <summary>
		/// 解説
		/// </summary>
		public static readonly string SDetails ="一時的に戦闘能力が強化される\n"+
			"スキルレベルが高いほど継続する時間が延び、強化が強くなる。"+
			"最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// 最大レベル
		/// </summary>
		public const int MaxLevel=5;

		/// <summary>
		/// スキル種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		/// <summary>
		/// スキルカテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
		/// <summary>
		/// 魔法の種類
		/// </summary>
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.CommonMagic;
		/// <summary>
		/// スキルの種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CB_Berserk;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamCBBerserk() : base()
		{
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamCBBerserk( CharStatus cs ) : base( cs )
		{
		}


		/// <summary>
		/// スキル種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			// This must stay equal to the SType constant. The two are kept as separate values.
			get{ return SkillParameter.SkillTypes.Magic; }
		}
		/// <summary>
		/// スキルカテゴリ
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get{ return SkillParameter.SkillCategories.ClassFighter; }
		}
		/// <summary>
		/// 魔法の中の分類
		/// </summary>
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get{ return SkillParamMagic.MagicClasses.CommonMagic; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get{ return SkillParameter.SkillKinds.CB_Berserk; }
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
		/// 魔法適用対象主体
		/// </summary>
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get{ return SkillParamMagic.ApplyTargetModes.Own; }
		}

		/// <summary>
		/// 魔法の効果が通用する範囲
		/// </summary>
		public override int EffectiveRange
		{
			get{ return 3; }
		}

		/// <summary>
		/// スキルレベルの最大
		/// </summary>
		public override int MaxSkillLevel
		{ 	get{	return MaxLevel; }	}

		/// <summary>
		/// キャンプで使用可能か
		/// </summary>
		public override bool IsUsableCamp
		{	get{ return true; }	}

		/// <summary>
		/// 使用可能回数計算
		/// </summary>
		public override void RecalcMaxUses(CharStatus cs)
		{
			// The use count is always 1, whatever the skill level or character.
			MaxUses = 1;
		}

		/// <summary>
		/// 魔法ランク 全ての魔法には、魔法ランクなる分類が出来る。魔法の強さを表すものである。
		/// 「魔法ランク」は、魔法が使われる時に使用する僧侶のスキルや魔法消費を修正する。
		/// </summary>
		public override int MagicRank
		{	get{	return 1;	}	}

		/// <summary>
		/// 魔法の効果の種類
		/// 補助的な場合はその他の魔法の場合は味方補助になる。
		/// この魔法の効果の種類は戦闘でどの魔法を使用するか判断する場合に使用される。
		/// </summary>
		public override MagicEffectKinds MagicEffect
		{	get{ return MagicEffectKinds.Defense;	}	}

		/// <summary>
		/// 使用する
		/// 戻り値…使用出来なかった場合は、エラーメッセージを表示し、falseを返す。
		/// 使用できた場合はtrueを返す
		/// </summary>
		/// <param name="cs_own">使用する側(cs_targetと同じ場合もある)</param>
		/// <param name="cs_target">使用する対象</param>
		/// <param name="enegrp">敵グループ</param>
		/// <param name="rnd">使用に必要な乱数インスタンス</param>
		/// <param name="log">結果を表示する端末</param>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log )
		{
			// The passed target is replaced by the caster, so this skill only ever affects its
			// user, which matches ApplyTargetMode Own.
			cs_target = cs_own;
			// With no uses left, nothing is applied and false is returned. The message is written
			// only when a logger is given.
			if( RemainsUses <= 0 )
			{
				if( log != null ){
					log.AddLine( MagicName + "は使い尽くされていた" );
				}
				return false;
			}
			//怒り状態にする
			if( ConditionParamBerserk.SetBerserk( cs_own, cs_own.CharLevel, 1 ) && log != null )
			{
				log.AddLine( cs_target.CharName + "は怒り狂う" );
			}
			// The use is spent whether or not SetBerserk reported success. Only the log line
			// depends on that result.
			RemainsUses --;	//使用可能回数を減らす
			return true;
		}

		/// <summary>
		/// 保存する
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			// The base data comes first and this class's version int after it. Read must follow
			// the same order.
			base.Write(w);
			int version = 1;
			w.Write(version);
		}

		/// <summary>
		/// 読み込む
		/// </summary>
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			// Saved data with a level above MaxLevel (5) is rejected instead of being clamped.
			if( version != 1 ){ throw new Exception("バージョンの不一致 SkillParamCBBerserk");}
			if( skill_level > MaxLevel ){	throw new Exception("読み込みエラー SkillParamCBBerserk");	}
		}
		/// <summary>
		/// 保存するファイルから作成する
		/// </summary>
		public static SkillParamCBBerserk ReadCreate(BinaryReader r)
		{
			SkillParamCBBerserk p = new SkillParamCBBerserk();
			p.Read(r);
			return p;
		}

		/// <summary>
		/// 複製を作る
		/// </summary>
		public override object Clone()
		{
			// The parameterless constructor is used, so only the level and the two use counters
			// below carry over.
			SkillParamCBBerserk p = new SkillParamCBBerserk();
			p.skill_level = skill_level;
			p.max_uses = max_uses;
			p.remains_uses = remains_uses;
			return p;
		}
		/// <summary>
		/// このスキルを取得可能かどうか　Max5
		/// </summary>
		public static bool IsLearnable( CharStatus cs )
		{
			// A null result means the skill is not learned yet, which counts as learnable.
			SkillParamCBBerserk param = (SkillParamCBBerserk)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.CB_Berserk);
			if( param == null ){	return true;	}
			//スキルレベルが最大以上の場合は習得不能
			if( param.SkillLevel >= MaxLevel ){	return false;	}
			// Below MaxLevel, nothing else is checked here, such as character level or stats.
			return true;
		}
		/// <summary>
		/// 既に取得済みがどうか
		/// </summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CB_Berserk));
		}
	}
}
