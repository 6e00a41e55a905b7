using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 魔術師スキル：幻影
	/// </summary>
	public class SkillParamWmgkMirage : SkillParamMagic
	{
		/// <summary>
		/// 定数 最大スキルレベル
		/// </summary>
		public const int	MaxLevel = 5;
		/// <summary>
		/// 定数 スキル種別
		/// </summary>
		public const SkillParameter.SkillTypes SType =
					SkillParameter.SkillTypes.Magic;
		/// <summary>
		/// スキル 分類
		/// </summary>
		public const SkillParameter.SkillCategories SCategory =
					SkillParameter.SkillCategories.ClassWizard;
		/// <summary>
		/// スキル 魔法分類
		/// </summary>
		public const SkillParamMagic.MagicClasses	SMagicClass =
					SkillParamMagic.MagicClasses.WizardMagic;
		/// <summary>
		/// スキル 種類
		/// </summary>
		public const SkillParameter.SkillKinds	SKind = 
					SkillParameter.SkillKinds.Wmgk_Mirage;
		/// <summary>
		/// スキル　名前
		/// </summary>
		public static readonly string SName = "ミラージュ";
		/// <summary>
		/// スキル 詳細
		/// </summary>
		public static readonly string SDetails = "魔法使用者自身の虚像を作り出す魔法。\n" +
		"虚像を作り出すことで敵の攻撃成功率を半分にする。\n" +
		"スキルレベルが高いほど魔法が継続する時間が延びる。" +
		"最大スキルレベルは" + MaxLevel.ToString();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public	SkillParamWmgkMirage()
			: base()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cs"></param>
		public SkillParamWmgkMirage( CharStatus cs )
			: base( cs )
		{
		}
		/// <summary>
		/// スキル種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			// This override and SType state the same value separately. Change both together; the
			// same holds for the category, class and kind overrides below.
			get { return SkillParameter.SkillTypes.Magic; }
		}
		/// <summary>
		/// スキル分類
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.ClassWizard; }
		}
		/// <summary>
		/// 魔法分類
		/// </summary>
		public override MagicClasses MagicClass
		{
			get { return MagicClasses.WizardMagic; }
		}
		/// <summary>
		/// スキルの種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.Wmgk_Mirage; }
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
		/// 魔法の効果対象
		/// </summary>
		public override ApplyTargetModes ApplyTargetMode
		{
			// Matches UseMagic, which always applies the effect to the caster.
			get { return ApplyTargetModes.Own; }
		}
		/// <summary>
		/// 魔法の効果範囲
		/// </summary>
		public override int EffectiveRange
		{
			get { return 3; }
		}

		/// <summary>
		/// 最大スキルレベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}
		/// <summary>
		/// 野営時に使用できるか
		/// </summary>
		public override bool IsUsableCamp
		{
			get { return true; }
		}
		/// <summary>
		/// 魔法ランク
		/// </summary>
		public override int MagicRank
		{
			get { return 3; }
		}
		/// <summary>
		/// 魔法の効果
		/// </summary>
		public override MagicEffectKinds MagicEffect
		{
			get { return MagicEffectKinds.Defense; }
		}

		/// <summary>
		/// 魔法を使用
		/// </summary>
		/// <param name="cs_own">使用者</param>
		/// <param name="cs_target">対象者</param>
		/// <param name="mygrp">自グループ</param>
		/// <param name="enegrp">敵グループ</param>
		/// <param name="rnd">乱数ジェネレータ</param>
		/// <param name="log">ロガー</param>
		/// <returns>true 魔法効果発生, false できなかった</returns>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// Any target the caller passes is replaced by the caster. That is why there is no null
			// or dead-target check here.
			cs_target = cs_own;	// fixed : 自キャラ固定

			if (!IsUsable(cs_own, log) )
			{
				return false;
			}

			if( !IsMagicSuccess(cs_own, rnd, log) )
			{
				// A failed cast still costs one use.
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses -= 1;
				return false;
			}

			// This cast assumes the Mirage slot holds a ConditionParamMirage. Any other type
			// throws InvalidCastException.
			ConditionParamMirage cp =
				(ConditionParamMirage)cs_target.CharCondition.ConditionParams[
						(int)ConditionParameter.ConditionKinds.Mirage]; 
			if (cp.IsAvailable)
			{
				// The duration depends on the caster, not on the target.
				int keeptime = CalcShortTurn(cs_own, 0, null);

				cp.SetCondition(cs_target, keeptime, rnd, log);
				log.AddLine(cs_target.CharName + "に" + MagicName + 
					"を使用して蜃気楼を纏った" );
			}
			else
			{
				log.AddLine(cs_target.CharName + "に" + MagicName +
					"を使用したが変化はなかった");
			}
			// Both branches reach this line, so casting while the mirage is unavailable still
			// costs a use.
			RemainsUses -= 1;
			return true;
		}

		/// <summary>
		/// バイナリ Write
		/// </summary>
		/// <param name="w"></param>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			int ver = 1;
			// The version is written after the base data, and Read must read it in the same order.
			w.Write(ver);
		}
		/// <summary>
		/// バイナリ Read
		/// </summary>
		/// <param name="r"></param>
		public override void Read(BinaryReader r)
		{
			base.Read(r);

			int ver = r.ReadInt32();
			if (ver != 1)
			{
				throw new System.Exception("バージョンの不一致 SkillParamWmgkMirage");
			}

			// A level equal to MaxLevel loads; only a larger one is rejected.
			if (skill_level > MaxLevel)
			{
				throw new System.Exception(
					"読み込みエラー SkillParamWmgkMirage");
			}
		}

		/// <summary>
		/// Read クラスインスタンス作成
		/// </summary>
		/// <param name="r">BinaryReader</param>
		/// <returns>新規に作成したクラスのインスタンス</returns>
		public static SkillParamWmgkMirage ReadCreate(BinaryReader r)
		{
			// Builds with the parameterless constructor, and all state comes from Read.
			SkillParamWmgkMirage newinst = new SkillParamWmgkMirage();
			newinst.Read(r);
			return newinst;
		}
		/// <summary>
		/// 自身の Deep Copy を作成して返す
		/// </summary>
		/// <returns>Deep Copy したインスタンス</returns>
		public override object Clone()
		{
			// Copies only the level and both use counters.
			SkillParamWmgkMirage newinst = new SkillParamWmgkMirage();
			newinst.skill_level = this.skill_level;
			newinst.max_uses = this.max_uses;
			newinst.remains_uses = this.remains_uses;

			return newinst;
		}
		/// <summary>
		/// スキルを修得できるか確認する
		/// </summary>
		/// <param name="cs">確認対象のキャラクタ</param>
		/// <returns>true : 修得可能,  false : 不可能</returns>
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamWmgkMirage spl =
				(SkillParamWmgkMirage)
					cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_Mirage);
			// The cast above throws if the stored skill under this kind is another class.
			if (spl == null)
			{	// 未修得
				return true;
			}
			// Reaching MaxLevel (5) blocks further learning. Lower levels can still rise.
			if (spl.SkillLevel >= MaxLevel)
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
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_Mirage);
		}
	}
}
