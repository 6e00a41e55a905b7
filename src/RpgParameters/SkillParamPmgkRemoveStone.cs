/*
 * Priest spell that cures petrification on a single living ally and can also be used in camp.
 * UseMagic first refuses a null or dead target, then checks usability, then resets the Stone
 * condition if it is active. It spends one use whether or not the target was petrified. Write and
 * Read store the base data followed by a version integer. ReadCreate and Clone build an empty
 * instance and then fill in the level and the use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 僧侶魔法の魔法適用状態回復ライバースキルクラス
	/// </summary>
	public class SkillParamPmgkRemoveStone : SkillParamMagic
	{
		/// <summary>スキルの名称</summary>
		public static readonly string SName = "リムーブストーン";

		// スキルの詳細
		public static readonly string SDetails	=
			"魔法使用対象の石化を治す僧侶魔法。\n";
		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 5;
		/// <summary>魔法の種類</summary>
		public const SkillTypes SType = SkillTypes.Magic;
		/// <summary>魔法クラス</summary>
		public const SkillCategories SCategory = SkillCategories.ClassPriest;
		/// <summary>魔法クラス</summary>
		public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
		/// <summary>魔法の種類</summary>
		public const SkillKinds SKind = SkillKinds.Pmgk_RemoveStone;

		/////////////////////////////////////////////////////////////////

		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkRemoveStone()
		{
			;
		}
		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkRemoveStone(CharStatus cs) : base(cs)
		{
			;
		}

		// スキルのスロットの種類を RWモードで取得
		public override SkillTypes SkillType
		{
			get { return SkillTypes.Magic; }
		}
		// スキルのクラスを RWモードで取得する
		public override SkillCategories SkillCategory
		{
			get { return SkillCategories.ClassPriest; }
		}
		// 魔法のクラス
		public override MagicClasses MagicClass
		{
			get { return MagicClasses.PriestMagic; }
		}
		// スキルの種類を RWモードで取得する
		public override SkillKinds Skillkind
		{
			get { return SkillKinds.Pmgk_RemoveStone; }
		}
		// スキルの名称を RWモードで取得する
		public override string SkillName
		{
			get { return SName; }
		}
		// スキルの詳細データを RWモードで取得する
		public override string SkillDetails
		{
			get { return SDetails; }
		}
		// 魔法の適用対象 R
		public override ApplyTargetModes ApplyTargetMode
		{
			// A single ally is the target, so only cs_target matters in UseMagic.
			get { return ApplyTargetModes.MyMember; }
		}
		// スキルの最大レベルを取得する R
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}
		// キャンプ中に使用可能か？ R
		public override bool IsUsableCamp
		{
			// Unlike many combat spells, this one can be used outside battle.
			get { return true; }
		}

		/// <summary>魔法の位階　初・下・上・極</summary>
		public override int MagicRank
		{
			get { return 3; }
		}
		public override MagicEffectKinds MagicEffect
		{
			get { return MagicEffectKinds.CureCondition; }
		}

		// 魔法の効果を使用する
		//		CharStatus cs_own		: 所有者のパラメータ
		//		CharStatus cs_target	: 対象のパラメータ
		//		CharGroup mygrp			: 自グループのパラメータ
		//		CharGroup enegrp		: 敵グループのパラメータ
		//		Random rnd				: 乱数発生クラス
		//		RpgLogger log			: RPGメッセージログ
		// 返り値					: 使用に成功したか？
		public override bool UseMagic(
			CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp,
			Random rnd, RpgLogger log)
		{
			// A missing target returns false with no log line and no use spent.
			if (cs_target == null) { return false; }

			// 死んでいたらエラー
			if (cs_target.IsConditionDead)
			{
				// A dead target is rejected before IsUsable runs, so no use is spent; reviving has
				// to come first.
				log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName
							+ "は使えなかった");
				return false;
			}

			// 使用の失敗
			if (!IsUsable(cs_own, log))
				return false;

			// The condition array is indexed by the enum's integer value for Stone.
			ConditionParameter cond = cs_target.CharCondition.ConditionParams[
				(int)ConditionParameter.ConditionKinds.Stone];
			// Only an active petrification is cleared; otherwise the cast just logs "no change".
			if (cond.IsEnableCondition)
			{
				// ResetCondition is the condition's own clearing routine, so its state is fully
				// reset rather than shortened.
				cond.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して石化から回復した");
			}
			else
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");

			// A use is spent even when the target wasn't petrified.
			RemainsUses--;
			return true;
		}

		// classからファイルに書き込む
		public override void Write(BinaryWriter w)
		{
			base.Write(w);	// 基本クラスの番号

			// Read accepts only this version value.
			int vnum = 1;	// バージョン番号(互換用)
			w.Write(vnum);
		}

		// ファイルから読み込む
		//	BinaryReader r			: 読み込みリーダー
		public override void Read(BinaryReader r)
		{
			base.Read(r);	// 基本クラスは settype まで読み込んでいる

			// Read takes the version right after the base data, matching the order Write used.
			int vnum = r.ReadInt32();
			if (vnum!=1)
				throw new Exception("バージョンの不一致 SkillParamPmgkRemoveStone");

			// 終了チェック まだスロットへのポインタは設定されていない
			if (skill_level > MaxLevel)
				throw new Exception("読み込みエラー SkillParamPmgkRemoveStone");
		}

		// read new SkillParamPmgkRemoveStone
		// ファイルから読み込んで新規に readクラスを作成する
		//	BinaryReader r			: 読み込みリーダー
		// 返り値				: 新規に作成された SkillParamPmgkRemoveStone
		public static SkillParamPmgkRemoveStone ReadCreate(BinaryReader r)
		{
			// The instance starts empty and only gets its state from Read.
			SkillParamPmgkRemoveStone p_obj = new SkillParamPmgkRemoveStone();
			p_obj.Read(r);

			return p_obj;
		}

		/// <summary>内容物コピーの作成</summary>
		public override object Clone()
		{
			SkillParamPmgkRemoveStone clon = new SkillParamPmgkRemoveStone();

			// Use counters are copied so the clone has the same casts left.
			clon.skill_level = skill_level;
			clon.max_uses = max_uses;
			clon.remains_uses = remains_uses;

			return clon;
		}

		// スキルを習得できるか？
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamPmgkRemoveStone skill_obj;
			// A spell not yet learned can always be learned, and a learned one can be raised until
			// level 5.
			skill_obj = (SkillParamPmgkRemoveStone)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemoveStone);
			if (skill_obj == null)
				return true;

			if (skill_obj.SkillLevel >= MaxLevel)
				return false;

			return true;
		}
		// スキルを習得しているか？
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_RemoveStone);
		}
	}
}
