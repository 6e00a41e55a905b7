/*
 * Wizard spell that may frighten each living enemy in the opposing group. UseMagic first checks
 * usability and then a cast-success roll; a failed roll still spends a use and returns false. On
 * success it compares a per-enemy roll, based on the caster's difficulty, against that enemy's
 * magic resistance. Each enemy that is beaten gets the Fear condition for a random number of turns
 * that grows with skill level. Write and Read store the base data followed by a version integer,
 * and Clone copies the level and the use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 死霊魔法の魔法状態変化付加ライバースキルクラス
	/// </summary>
	public class SkillParamNmgkFear : SkillParamMagic
	{
		/// <summary>スキルの名称</summary>
		public static readonly string SName = "フィアー";

		// スキルの詳細
		public static readonly string SDetails	=
			"敵グループを恐怖させる死霊魔法。\n" +
			"恐怖させるとステータスにペナルティを与える。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();
		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 5;
		/// <summary>魔法の種類</summary>
		public const SkillTypes SType = SkillTypes.Magic;
		/// <summary>魔法クラス</summary>
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		/// <summary>魔法クラス</summary>
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		/// <summary>魔法の種類</summary>
		public const SkillKinds SKind = SkillKinds.Nmgk_Fear;

		/////////////////////////////////////////////////////////////////

		/// <summary>コンストラクタ</summary>
		public SkillParamNmgkFear()
		{
			;
		}
		/// <summary>コンストラクタ</summary>
		public SkillParamNmgkFear(CharStatus cs) : base(cs)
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
			get { return SkillCategories.ClassWizard; }
		}
		// 魔法のクラス
		public override MagicClasses MagicClass
		{
			get { return MagicClasses.WizardMagic; }
		}
		// スキルの種類を RWモードで取得する
		public override SkillKinds Skillkind
		{
			get { return SkillKinds.Nmgk_Fear; }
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
			// The spell targets the enemy group, so UseMagic loops over enegrp and ignores
			// cs_target.
			get { return ApplyTargetModes.EnemyGroup; }
		}
		// 魔法の有効範囲
		public override int EffectiveRange
		{
			get { return 3; }
		}
		// スキルの最大レベルを取得する R
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		/// <summary>魔法の位階　初・下・上・極</summary>
		public override int MagicRank
		{
			// Rank 2 on the 初・下・上・極 scale.
			get { return 2; }
		}
		public override MagicEffectKinds MagicEffect
		{
			get { return MagicEffectKinds.AttackCondition; }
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
			// 使用の失敗
			if (!IsUsable(cs_own, log))
				return false;

			// The cast is logged before the success roll, so a failed cast still shows this line.
			log.AddLine(MagicName + "を使用する");

			// 使用の成功
			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				// A failed cast still spends a use.
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses--;
				return false;
			}

			// The caster's base difficulty is computed once and shared by every enemy's roll.
			int diffi = MagicDifficultyBase(cs_own, 0, null);

			foreach (CharStatus enemy in enegrp.Members)
			{
				// Dead enemies are skipped without a log line.
				if (!enemy.IsConditionDead)
				{
					// The roll runs from diffi+1 to diffi+100. For example, with diffi 30 against
					// a resistance of 20, the resistance becomes 70, so the random part must be 41
					// or more: 60 chances in 100.
					int uselvl = diffi + rnd.Next(100)+1;	// 高い方が効く
					int resi = enemy.GetMagicResist(null);	// 高い方が効かない
					// Any positive resistance gets a flat 50 added, which makes even small
					// resistance values much harder to beat; zero stays zero.
					if (resi > 0)
						resi += 50;
					// A tie counts as resisted.
					if (resi < uselvl)
					{
						ConditionParamFear cond = (ConditionParamFear)enemy.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear);
						// Lasts 1 to SkillLevel+1 turns; at level 3 that is 1–4 turns.
						int turn = rnd.Next(SkillLevel+1) +1 ;
						// The condition itself can still refuse, so a beaten resistance roll may
						// still log "no effect".
						if (cond.SetCondition(enemy, turn, rnd, null))
							log.AddLine(enemy.CharName + "は恐怖した");
						else
							log.AddLine(enemy.CharName + "には効かなかった");
					}
					else
						log.AddLine(enemy.CharName + "には効かなかった");
				}
			}
			// A successful cast spends one use no matter how many enemies were affected.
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
				throw new Exception("バージョンの不一致 SkillParamNmgkFear");

			// 終了チェック まだスロットへのポインタは設定されていない
			if (skill_level > MaxLevel)
				throw new Exception("読み込みエラー SkillParamNmgkFear");
		}

		// read new SkillParamNmgkFear
		// ファイルから読み込んで新規に readクラスを作成する
		//	BinaryReader r			: 読み込みリーダー
		// 返り値				: 新規に作成された SkillParamNmgkFear
		public static SkillParamNmgkFear ReadCreate(BinaryReader r)
		{
			// The instance starts empty and only gets its state from Read.
			SkillParamNmgkFear p_obj = new SkillParamNmgkFear();
			p_obj.Read(r);

			return p_obj;
		}

		/// <summary>内容物コピーの作成</summary>
		public override object Clone()
		{
			SkillParamNmgkFear clon = new SkillParamNmgkFear();

			// Use counters are copied so the clone has the same casts left.
			clon.skill_level = skill_level;
			clon.max_uses = max_uses;
			clon.remains_uses = remains_uses;

			return clon;
		}

		// スキルを習得できるか？
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamNmgkFear skill_obj;
			// A spell not yet learned can always be learned, and a learned one can be raised until
			// level 5.
			skill_obj = (SkillParamNmgkFear)cs.Skills.GetLearnedSkill(SkillKinds.Nmgk_Fear);
			if (skill_obj == null)
				return true;

			if (skill_obj.SkillLevel >= MaxLevel)
				return false;

			return true;
		}
		// スキルを習得しているか？
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillKinds.Nmgk_Fear);
		}
	}
}
