/*
 * Defines magic skills that put enhancement, resistance or lich conditions on characters. There
 * are two priest spells that buff every living member of the caster's group, a wizard spell that
 * changes the caster, a common cold-resistance spell for one ally, and a common stat-enhancement
 * spell whose stat is picked by a stored skill kind. Each concrete class exposes constant metadata
 * through overridden properties and has a UseMagic that passes IsUsable before applying its effect
 * and spending a use through RemainsUses. Write appends a version int after the base data, and
 * Read must consume it in the same order, throwing on any version other than 1 or on a level above
 * the class's MaxLevel. ReadCreate fills a parameterless instance from the stream, and Clone
 * copies only the level and use counters, plus the stat kind for the enhancement spell.
 */
using System;
using System.IO;

namespace RpgParameters
{
	//===================================================================
	//■class SkillParamPmgkEnhanceDefenseAll  ディフェンスアップオール■
	//===================================================================
	public class SkillParamPmgkEnhanceDefenseAll : SkillParamPmgkEnhanceBase
	{
		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 5;

		/// <summary>スキル種別</summary>
		public const SkillParameter.SkillTypes SType = 
			SkillParameter.SkillTypes.Magic;

		/// <summary>スキル分類</summary>
		public const SkillParameter.SkillCategories SCategory = 
			SkillParameter.SkillCategories.ClassPriest;

		/// <summary>スキルの属する魔法種別</summary>
		public const SkillParamMagic.MagicClasses SMagicClass =
			SkillParamMagic.MagicClasses.PriestMagic;

		/// <summary>スキル内部名</summary>
		public const SkillParameter.SkillKinds SKind = 
			SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll;

		/// <summary>スキル名</summary>
		public static readonly string SName = "ディフェンスアップオール";

		/// <summary>スキル説明</summary>
		public static readonly string SDetails = 
			"味方グループの防御値を一定時間上昇させる僧侶魔法。\n" +
			"スキルレベルが高いほど防御値が増え、継続する時間が延びる。最大スキルレベルは" +
			 MaxLevel.ToString();


		/*------------------------------------------------------------------*/
		//  派生クラス等の必要なメソッド
		/*------------------------------------------------------------------*/

		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkEnhanceDefenseAll() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkEnhanceDefenseAll(CharStatus cs) : base(cs) { }

		//派生クラスで必ずオーバーライドすべき
		//種別取得
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }

		//分類取得
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassPriest; } }

		//魔法種別取得
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.PriestMagic; } }

		//内部名取得
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll; } }

		//名前取得
		public override string SkillName { get { return SName; } }

		//説明取得
		public override string SkillDetails { get { return SDetails; } }

		//魔法の適用対象を取得
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyGroup;} }

		//スキル最大レベルを返す
		public override int MaxSkillLevel { get { return MaxLevel; } }

		//魔法ベースの使用回数を返す
		public override int BaseUses { get { return 1; } }

		//魔法ランクを返す
		public override int MagicRank { get { return 2; } }

		/// <summary>魔法使用：成否判定済み</summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			//使えない条件が有れば終了
			if (!IsUsable(cs_own, log)) return false;

			// Turn count and strength are computed once per cast from the caster, with 0 as the
			// second argument. The same pair is given to every member, so members differ only in
			// whether their condition slot accepts it.
			int turn = CalcEnhanceTurn(cs_own, 0, log);
			int point = CalcEnhancePoint(cs_own, 0, log);

			//対象グループの生存者に順番にかける
			foreach (CharStatus mem in mygrp.Members)
			{
				// Dead members are skipped silently, with no condition and no log line. An empty
				// or all-dead group still reaches the decrement below, so the cast spends one use
				// and returns true.
				if (!mem.IsConditionDead)
				{
					// The slot is found by casting the EnhanceDefense kind to an int index into
					// ConditionParams, and the entry there is cast to ConditionParamEnhance; an
					// entry of another type would throw InvalidCastException.
					ConditionParamEnhance cpm = (ConditionParamEnhance)mem.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnhanceDefense];
					// IsAvailable decides per member whether the enhancement is applied. When it
					// is false, the member gets only the "no change" log line and its current
					// condition is left as it is.
					if (cpm.IsAvailable)
					{
						cpm.SetCondition(mem, turn, point, log);
						log.AddLine(mem.CharName + "に" + MagicName + "を使用して防御強化を与えた");
					}
					else
					{
						log.AddLine(mem.CharName + "に" + MagicName + "を使用したが変化はなかった");
					}
				}
			}
			// Exactly one use is spent per cast, however many members were enhanced.
			RemainsUses--;
			return true;
		}

		//書き込み：スキル固有のデータがある時はオーバーライドして必ず使う
		public override void Write(System.IO.BinaryWriter w)
		{
			// Base data first, then the version int; Read relies on this exact order, so any field
			// added later must be written after the version and read in the same place.
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		//読み込み：オーバーライドして必ず使う
		public override void Read(System.IO.BinaryReader r)
		{
			// Mirrors Write: base fields, then the version int. A stream with any other version
			// throws rather than being partly interpreted, and the level check below runs only
			// after base.Read has consumed its part.
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkEnhanceDefenseAll");

			//異常出力防止：レベルがおかしいときは読み込みエラーにする
			if (skill_level > MaxLevel) throw new Exception("読み込みエラー " + "SkillParamPmgkEnhanceDefenseAll");
		}

		//読み込み＆スキルの作成
		public static SkillParamPmgkEnhanceDefenseAll ReadCreate(System.IO.BinaryReader r)
		{
			// Uses the parameterless constructor, so no CharStatus is attached; every saved value
			// comes from Read, and if Read throws no instance is returned.
			SkillParamPmgkEnhanceDefenseAll newskl = new SkillParamPmgkEnhanceDefenseAll();
			newskl.Read(r);
			return newskl;
		}

		//派生クラスはオーバーライドする
		//複製作成：importantなパラメータのみ複製。msgは除く(nullにすること)
		public override object Clone()
		{
			SkillParamPmgkEnhanceDefenseAll newskl = new SkillParamPmgkEnhanceDefenseAll();

			// Only the level and the two use counters are copied; any other base state keeps what
			// the parameterless constructor gives it.
			newskl.skill_level = this.skill_level;
			newskl.max_uses = this.max_uses;
			newskl.remains_uses = this.remains_uses;

			return newskl;
		}

		//習得可能：スキルポイントや経験点、使用条件など総合的に判断する
		public static bool IsLearnable(CharStatus cs)
		{
			// The learned skill is looked up by this class's SKind and cast to this type. A null
			// result means the skill is not learned yet, which counts as learnable.
			SkillParamPmgkEnhanceDefenseAll skl = (SkillParamPmgkEnhanceDefenseAll)cs.Skills.GetLearnedSkill(SKind);
			if (skl == null) return true;

			//今のレベルが最大レベルに達していたら習得できないことにする
			if (skl.SkillLevel >= MaxLevel) return false;

			// Learnable whenever the learned level is below MaxLevel. With MaxLevel 5, a learned
			// level of 4 gives true and a level of 5 gives false.
			return true;
		}

		//習得済み
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll);
		}

	}


	//=========================================================================
	//■class SkillParamPmgkEnhanceDamageReductionAll  ディフェンスプラスオール■
	//=========================================================================
	public class SkillParamPmgkEnhanceDamageReductionAll : SkillParamPmgkEnhanceBase
	{
		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 5;

		/// <summary>スキル種別</summary>
		public const SkillParameter.SkillTypes SType = 
			SkillParameter.SkillTypes.Magic;

		/// <summary>スキル分類</summary>
		public const SkillParameter.SkillCategories SCategory = 
			SkillParameter.SkillCategories.ClassPriest;

		/// <summary>スキルの属する魔法種別</summary>
		public const SkillParamMagic.MagicClasses SMagicClass =
			SkillParamMagic.MagicClasses.PriestMagic;

		/// <summary>スキル内部名</summary>
		public const SkillParameter.SkillKinds SKind = 
			SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll;

		/// <summary>スキル名</summary>
		public static readonly string SName = "ディフェンスプラスオール";

		/// <summary>スキル説明</summary>
		public static readonly string SDetails = 
			"味方グループが受ける通常攻撃のダメージを一定時間軽減させる僧侶魔法。\n" +
			"スキルレベルが高いほど軽減量が増え、継続する時間が延びる。最大スキルレベルは" +
			 MaxLevel.ToString();


		/*------------------------------------------------------------------*/
		//  派生クラス等の必要なメソッド
		/*------------------------------------------------------------------*/

		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkEnhanceDamageReductionAll() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamPmgkEnhanceDamageReductionAll(CharStatus cs) : base(cs) { }

		//派生クラスで必ずオーバーライドすべき
		//種別取得
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }

		//分類取得
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassPriest; } }

		//魔法種別取得
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.PriestMagic; } }

		//内部名取得
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll; } }

		//名前取得
		public override string SkillName { get { return SName; } }

		//説明取得
		public override string SkillDetails { get { return SDetails; } }

		//魔法の適用対象を取得
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyGroup;} }

		//スキル最大レベルを返す
		public override int MaxSkillLevel { get { return MaxLevel; } }

		//魔法ベースの使用回数を返す
		public override int BaseUses { get { return 1; } }

		//魔法ランクを返す
		public override int MagicRank { get { return 3; } }

		/// <summary>魔法使用：成否判定済み</summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			//使えない条件が有れば終了
			if (!IsUsable(cs_own, log)) return false;

			// Same turn calculation as the defense spell. The point value on the next line is
			// CalcEnhancePoint halved with integer division, so odd results round down: 7 gives 3
			// and 1 gives 0. The turn count is not halved.
			int turn = CalcEnhanceTurn(cs_own, 0, log);
			//威力はEnhanceの半分
			int point = CalcEnhancePoint(cs_own, 0, log) / 2;

			//対象グループの生存者に順番にかける
			foreach (CharStatus mem in mygrp.Members)
			{
				// Same per-member rules as the defense spell: dead members are skipped without a
				// log line, and the use below is spent even if nobody was affected.
				if (!mem.IsConditionDead)
				{
					// Uses the EnhanceDamageReduction slot, so this spell and the defense spell
					// write different condition entries and do not replace each other's.
					ConditionParamEnhance cpm = (ConditionParamEnhance)mem.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnhanceDamageReduction];
					if (cpm.IsAvailable)
					{
						cpm.SetCondition(mem, turn, point, log);
						log.AddLine(mem.CharName + "に" + MagicName + "を使用してダメージ軽減強化を与えた");
					}
					else
					{
						log.AddLine(mem.CharName + "に" + MagicName + "を使用したが変化はなかった");
					}
				}
			}
			// One use per cast, as in the defense spell.
			RemainsUses--;
			return true;
		}

		//書き込み：スキル固有のデータがある時はオーバーライドして必ず使う
		public override void Write(System.IO.BinaryWriter w)
		{
			// Same layout as the other classes here: base data, then version 1.
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		//読み込み：オーバーライドして必ず使う
		public override void Read(System.IO.BinaryReader r)
		{
			// Must read in the order Write wrote. A version mismatch throws with this class name
			// in the message.
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkEnhanceDamageReductionAll");

			//異常出力防止：レベルがおかしいときは読み込みエラーにする
			if (skill_level > MaxLevel) throw new Exception("読み込みエラー " + "SkillParamPmgkEnhanceDamageReductionAll");
		}

		//読み込み＆スキルの作成
		public static SkillParamPmgkEnhanceDamageReductionAll ReadCreate(System.IO.BinaryReader r)
		{
			// Parameterless construction; everything saved comes from Read.
			SkillParamPmgkEnhanceDamageReductionAll newskl = new SkillParamPmgkEnhanceDamageReductionAll();
			newskl.Read(r);
			return newskl;
		}

		//派生クラスはオーバーライドする
		//複製作成：importantなパラメータのみ複製。msgは除く(nullにすること)
		public override object Clone()
		{
			SkillParamPmgkEnhanceDamageReductionAll newskl = new SkillParamPmgkEnhanceDamageReductionAll();

			// Copies the level and use counters only, as in the defense spell.
			newskl.skill_level = this.skill_level;
			newskl.max_uses = this.max_uses;
			newskl.remains_uses = this.remains_uses;

			return newskl;
		}

		//習得可能：スキルポイントや経験点、使用条件など総合的に判断する
		public static bool IsLearnable(CharStatus cs)
		{
			// The cast matches the class registered under this SKind; null means not learned yet,
			// which counts as learnable.
			SkillParamPmgkEnhanceDamageReductionAll skl = (SkillParamPmgkEnhanceDamageReductionAll)cs.Skills.GetLearnedSkill(SKind);
			if (skl == null) return true;

			//今のレベルが最大レベルに達していたら習得できないことにする
			if (skl.SkillLevel >= MaxLevel) return false;

			return true;
		}

		//習得済み
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll);
		}

	}


	//=====================================================
	//■class SkillParamNmgkMutateLich	ミューテイトリッチ■
	//=====================================================
	public class SkillParamNmgkMutateLich : SkillParamMagic
	{
		/// <summary>
		/// Lower cap than the other spells here: Read rejects saved levels above 3, and IsLearnable
		/// stops at 3.
		/// </summary>
		public const int MaxLevel = 3;

		/// <summary>スキル種別</summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

		/// <summary>スキル分類</summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;

		/// <summary>スキルの属する魔法種別</summary>
		public const SkillParamMagic.MagicClasses SMagicClass =
			SkillParamMagic.MagicClasses.WizardMagic;

		/// <summary>スキル内部名</summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_MutateLich;

		/// <summary>スキル名</summary>
		public static readonly string SName = "ミューテイトリッチ";

		/// <summary>スキル説明</summary>
		public static readonly string SDetails =
			"一時的にリッチになる死霊魔法\n" +
			"アンデッドになり魔法が強化され魔法が回復する。\n終了後はすべての魔法の残り使用回数が0になる。\nスキルレベルが高いほど継続する時間が延びる。最大スキルレベルは" + 
			MaxLevel.ToString();


		/*------------------------------------------------------------------*/
		//  派生クラス等の必要なメソッド
		/*------------------------------------------------------------------*/

		/// <summary>コンストラクタ</summary>
		public SkillParamNmgkMutateLich() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamNmgkMutateLich(CharStatus cs) : base(cs) { }

		//派生クラスで必ずオーバーライドすべき
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }

		//分類取得
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }

		//魔法種別取得
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.WizardMagic; } }

		//内部名取得
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Nmgk_MutateLich; } }

		//名前取得
		public override string SkillName { get { return SName; } }

		//説明取得
		public override string SkillDetails { get { return SDetails; } }

		//魔法の適用対象を取得
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.Own; } }

		//有効範囲を取得：武器射程などに応じてオーバライドする
		public override int EffectiveRange { get { return 1; } }

		//スキル最大レベルを返す
		public override int MaxSkillLevel { get { return MaxLevel; } }

		/// <summary>魔法が野営中に使用できるか</summary>
		public override bool IsUsableCamp { get { return true; } }

		//魔法ランクを返す
		public override int MagicRank { get { return 7; } }

		//魔法の効果
		public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return SkillParamMagic.MagicEffectKinds.Enhance; } }

		//最大使用回数を再計算する
		public override void RecalcMaxUses(CharStatus cs)
		{
			// Maximum uses are fixed at one, whatever the skill level or the character's magic
			// stats; BaseUses is not consulted.
			MaxUses = 1;
		}

		/// <summary>魔法使用：成否判定済み</summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// Unlike the other spells here, a success roll follows the usability check. An
			// unusable cast therefore returns before any random number is drawn or any use is
			// spent.
			if (!IsUsable(cs_own, log)) return false;

			//魔法失敗
			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				// A failed roll still spends the use but returns false, so the caller sees a
				// failure while the count drops.
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses--;
				return false;
			}
				
			//リッチ状態にする
			ConditionParamLich.SetLich(cs_own, SkillLevel * 10);

			// Reached only after a successful roll. The lich condition was set just above with
			// SkillLevel times 10, so level 1 passes 10 and level 3 passes 30; no log line is
			// written on success here.
			RemainsUses--;
			return true;
		}

		//書き込み：スキル固有のデータがある時はオーバーライドして必ず使う
		public override void Write(System.IO.BinaryWriter w)
		{
			// Base data, then version 1, as in every class in this file.
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		//読み込み：オーバーライドして必ず使う
		public override void Read(System.IO.BinaryReader r)
		{
			// Reads in Write's order; the level check that follows rejects anything above 3.
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) throw new Exception("バージョンの不一致 " + "SkillParamNmgkMutateLich");

			//異常出力防止：レベルがおかしいときは読み込みエラーにする
			if (skill_level > MaxLevel) throw new Exception("読み込みエラー " + "SkillParamNmgkMutateLich");
		}

		//読み込み＆スキルの作成
		public static SkillParamNmgkMutateLich ReadCreate(System.IO.BinaryReader r)
		{
			// Parameterless construction filled only by Read.
			SkillParamNmgkMutateLich newskl = new SkillParamNmgkMutateLich();
			newskl.Read(r);
			return newskl;
		}

		//派生クラスはオーバーライドする
		//複製作成：importantなパラメータのみ複製。msgは除く(nullにすること)
		public override object Clone()
		{
			SkillParamNmgkMutateLich newskl = new SkillParamNmgkMutateLich();

			// Copies the counters; RecalcMaxUses sets MaxUses to 1 whenever it runs.
			newskl.skill_level = this.skill_level;
			newskl.max_uses = this.max_uses;
			newskl.remains_uses = this.remains_uses;

			return newskl;
		}

		//習得可能：スキルポイントや経験点、使用条件など総合的に判断する
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamNmgkMutateLich skl = (SkillParamNmgkMutateLich)cs.Skills.GetLearnedSkill(SKind);
			if (skl == null) return true;

			//今のレベルが最大レベルに達していたら習得できないことにする
			if (skl.SkillLevel >= MaxLevel) return false;

			return true;
		}

		//習得済み
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_MutateLich);
		}
	}


	//=====================================================
	//■class SkillParamCOMmgkResistCold	レジストコールド■
	//=====================================================
	public class SkillParamCOMmgkResistCold : SkillParamCOMmgkResistBase
	{
		/// <summary>
		/// Cap of 5, shared by Read's level check and IsLearnable.
		/// </summary>
		public const int MaxLevel = 5;

		/// <summary>スキル種別</summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

		/// <summary>スキル分類</summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;

		/// <summary>スキルの属する魔法種別</summary>
		public const SkillParamMagic.MagicClasses SMagicClass =
			SkillParamMagic.MagicClasses.CommonMagic;

		/// <summary>スキル内部名</summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.COMmgk_ResistCold;

		/// <summary>スキル名</summary>
		public static readonly string SName = "レジストコールド";

		/// <summary>スキル説明</summary>
		public static readonly string SDetails = "魔法使用対象者の冷気ダメージを一定時間軽減させる魔法。\n" +
			"スキルレベルが高くなるほど軽減するダメージが増え、継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString() + "\n";



		/*------------------------------------------------------------------*/
		//  派生クラス等の必要なメソッド
		/*------------------------------------------------------------------*/

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkResistCold() : base() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkResistCold(CharStatus cs) : base(cs) { }

		//派生クラスで必ずオーバーライドすべき
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }

		//分類取得
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }

		//魔法種別取得
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.CommonMagic; } }

		//内部名取得
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.COMmgk_ResistCold; } }

		//名前取得
		public override string SkillName { get { return SName; } }

		//説明取得
		public override string SkillDetails { get { return SDetails; } }

		//魔法の適用対象を取得
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyMember; } }

		//スキル最大レベルを返す
		public override int MaxSkillLevel { get { return MaxLevel; } }

		//魔法ベースの使用回数を返す
		public override int BaseUses { get { return 5; } }

		//魔法ランクを返す
		public override int MagicRank { get { return 2; } }

		//最大使用回数を再計算する
		public override void RecalcMaxUses(CharStatus cs)
		{
			// Magic modifier from GetMagicMod with true as the second argument. Only the part
			// above 50 counts, in whole steps of 50.
			int mp = GetMagicMod(cs, true);
			mp -= 50;
			// Clamping at zero keeps a modifier below 50 from pulling the total under BaseUses
			// plus the level bonus.
			if (mp < 0) mp = 0;
			mp /= 50;
			// Example: a modifier of 175 gives (175 - 50) / 50 = 2, so at level 3 MaxUses = 5 + 2
			// + 6 = 13. A modifier of 40 clamps to 0, so level 1 gives 5 + 0 + 2 = 7.
			MaxUses = BaseUses + mp + SkillLevel * 2;
		}


		/// <summary>魔法使用：成否判定済み</summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			//対象が無い
			if (cs_target == null) return false;

			//対象がすでに死んでいる
			if (cs_target.IsConditionDead)
			{
				// The target checks run before IsUsable, so a missing or dead target returns false
				// without spending a use. Only the dead case writes a log line.
				log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
				return false;
			}

			//使えない条件が有れば終了
			if (!IsUsable(cs_own, log)) return false;
			
			// ResistCold slot, indexed like the others by casting the condition kind to int, then
			// cast to its own condition type.
			ConditionParamResistCold cpri = 
				(ConditionParamResistCold)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.ResistCold];
			if (cpri.IsAvailable)
			{
				// Turn and point are computed only when the slot accepts the condition, so nothing
				// is calculated for a refused target.
				int turn = CalcResistTurn(cs_own, 0, log);
				// Strength comes from CalcResistFCPoint, a separate calculation from the one the
				// enhance spells use.
				int point = CalcResistFCPoint(cs_own, 0, log);

				cpri.SetCondition(cs_target, turn, point, log);
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して冷気抵抗を得た");
			}
			else
			{
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
			}
			// Spent whether or not the condition was applied, once the target and usability checks
			// have passed.
			RemainsUses--;

			return true;
		}

		//書き込み：スキル固有のデータがある時はオーバーライドして必ず使う
		public override void Write(System.IO.BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		//読み込み：オーバーライドして必ず使う
		public override void Read(System.IO.BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) throw new Exception("バージョンの不一致 " + "SkillParamCOMmgkResistCold");

			//異常出力防止：レベルがおかしいときは読み込みエラーにする
			if (skill_level > MaxLevel) throw new Exception("読み込みエラー " + "SkillParamCOMmgkResistCold");
		}

		//読み込み＆スキルの作成
		public static SkillParamCOMmgkResistCold ReadCreate(System.IO.BinaryReader r)
		{
			SkillParamCOMmgkResistCold newskl = new SkillParamCOMmgkResistCold();
			newskl.Read(r);
			return newskl;
		}

		//派生クラスはオーバーライドする
		//複製作成：importantなパラメータのみ複製。msgは除く(nullにすること)
		public override object Clone()
		{
			SkillParamCOMmgkResistCold newskl = new SkillParamCOMmgkResistCold();

			newskl.skill_level = this.skill_level;
			newskl.max_uses = this.max_uses;
			newskl.remains_uses = this.remains_uses;

			return newskl;
		}

		//習得可能：スキルポイントや経験点、使用条件など総合的に判断する
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamCOMmgkResistCold skl = (SkillParamCOMmgkResistCold)cs.Skills.GetLearnedSkill(SKind);
			if (skl == null) return true;

			//今のレベルが最大レベルに達していたら習得できないことにする
			if (skl.SkillLevel >= MaxLevel) return false;

			return true;
		}

		//習得済み
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistCold);
		}

	}



	//=========================================================
	//■class SkillParamCOMmgkEnhanceStatusBase	ステータス強化系共通基底■
	//=========================================================
	public abstract class SkillParamCOMmgkEnhanceStatusBase : SkillParamMagic
	{
		//種別
		protected SkillParameter.SkillKinds status_kind = SkillParameter.SkillKinds.COMmgk_EnhanceStrength;


		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkEnhanceStatusBase() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkEnhanceStatusBase(CharStatus cs, SkillParameter.SkillKinds sk) : base(cs){
			// The kind passed in selects the stat this instance affects. The parameterless
			// constructor keeps the initializer value COMmgk_EnhanceStrength until Read or Clone
			// replaces it.
			status_kind = sk;
		}

		/// <summary>魔法が野営中に使用できるか</summary>
		public override bool IsUsableCamp { get { return true; } }

		//魔法の効果
		public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return SkillParamMagic.MagicEffectKinds.Enhance; } }

		//強化種別
		public ConditionParameter.ConditionKinds GetEnhanceCondition()
		{
			// Each stat has a single-target kind and an All kind, and both map to the same enhance
			// condition. Any kind outside these sixteen throws.
			switch (status_kind)
			{
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrength:
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll:
					return ConditionParameter.ConditionKinds.EnhanceStrength;
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgility:
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll:
					return ConditionParameter.ConditionKinds.EnhanceAgility;
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterity:
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll:
					return ConditionParameter.ConditionKinds.EnhanceDexterity;
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitality:
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll:
					return ConditionParameter.ConditionKinds.EnhanceVitality;
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence:
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll:
					return ConditionParameter.ConditionKinds.EnhanceIntelligence;
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual:
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll:
					return ConditionParameter.ConditionKinds.EnhanceSpiritual;
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharisma:
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll:
					return ConditionParameter.ConditionKinds.EnhanceCharisma;
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuck:
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll:
					return ConditionParameter.ConditionKinds.EnhanceLuck;
				default:
					throw new Exception("不正なパラメータ");
			}
		}

		//ダメージ種別
		public ConditionParameter.ConditionKinds GetDamageCondition()
		{
			// Same pairing as GetEnhanceCondition, but to the status-damage condition. Both
			// switches list the same kinds, so a kind accepted by one is accepted by the other.
			switch (status_kind)
			{
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrength:
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll:
					return ConditionParameter.ConditionKinds.StatusDamageStrength;
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgility:
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll:
					return ConditionParameter.ConditionKinds.StatusDamageAgility;
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterity:
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll:
					return ConditionParameter.ConditionKinds.StatusDamageDexterity;
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitality:
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll:
					return ConditionParameter.ConditionKinds.StatusDamageVitality;
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence:
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll:
					return ConditionParameter.ConditionKinds.StatusDamageIntelligence;
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual:
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll:
					return ConditionParameter.ConditionKinds.StatusDamageSpiritual;
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharisma:
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll:
					return ConditionParameter.ConditionKinds.StatusDamageCharisma;
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuck:
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll:
					return ConditionParameter.ConditionKinds.StatusDamageLuck;
				default:
					throw new Exception("不正なパラメータ");
			}
		}

		//強化ポイント
		public int GetEnhancePoint()
		{
			// Fixed strength of 20 for every stat and level; in UseMagic, level can affect only
			// the duration, through CalcLongTurn.
			return 20;
		}
	}

	//=====================================
	//■class SkillParamCOMmgkEnhanceStatus■
	//=====================================
	public class SkillParamCOMmgkEnhanceStatus : SkillParamCOMmgkEnhanceStatusBase
	{
		/// <summary>
		/// Cap of 5, shared by Read's level check and IsLearnable.
		/// </summary>
		public const int MaxLevel = 5;

		/// <summary>スキル種別</summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

		/// <summary>スキル分類</summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;


		/// <summary>スキル名</summary>
		public static string SName(SkillParameter.SkillKinds sk)
		{
			// Names exist only for the eight single-target kinds.
			switch (sk)
			{
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrength:
					return "力強さ強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgility:
					return "敏捷さ強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterity:
					return "器用さ強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitality:
					return "生命力強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence:
					return "知能強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual:
					return "精神力強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharisma:
					return "魅力強化";
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuck:
					return "運強化";
			}
			// Any other kind, including each All kind, falls through to null.
			return null;
		}

		/// <summary>スキル説明</summary>
		public static string SDetails(SkillParameter.SkillKinds sk)
		{
			// Built from SName, so a kind without a name yields a text that starts straight with
			// the fixed wording, since C# concatenation treats null as empty.
			return SName(sk) + "魔法は魔法使用対象者のステータスパラメータを一定時間上昇させる魔法。\n" + "スキルレベルが高くなるほど継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString() + "\nステータスダメージを受けているときは、ステータスが正常値に戻る。";
		}

		/*------------------------------------------------------------------*/
		//  派生クラス等の必要なメソッド
		/*------------------------------------------------------------------*/

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkEnhanceStatus() { }

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkEnhanceStatus(CharStatus cs, SkillParameter.SkillKinds sk)
			: base(cs, sk)
		{
			// Repeats the assignment the base constructor already made, with the same value.
			status_kind = sk;
		}

		/// <summary>
		/// One factory per stat; each passes the matching single-target kind and the given
		/// character to the constructor.
		/// </summary>
		public static SkillParamCOMmgkEnhanceStatus CreateStr(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceStrength);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateAgi(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceAgility);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateDex(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceDexterity);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateVit(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceVitality);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateInt(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateSpr(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual);
			return skl;
		}

		public static SkillParamCOMmgkEnhanceStatus CreateChr(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceCharisma);
			return skl;
		}

		/// <summary>
		/// Last of the eight factories; none of them creates an All kind.
		/// </summary>
		public static SkillParamCOMmgkEnhanceStatus CreateLuck(CharStatus cs)
		{
			SkillParamCOMmgkEnhanceStatus skl = new SkillParamCOMmgkEnhanceStatus(cs, SkillParameter.SkillKinds.COMmgk_EnhanceLuck);
			return skl;
		}

		//派生クラスで必ずオーバーライドすべき
		//種別取得
		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }

		//分類取得
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }

		//魔法種別取得
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.CommonMagic; } }

		//内部名取得
		public override SkillParameter.SkillKinds Skillkind { get { return status_kind; } }

		//名前取得
		public override string SkillName { get { return SName(Skillkind); } }

		//説明取得
		public override string SkillDetails { get { return SDetails(Skillkind); } }

		//魔法の適用対象を取得
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyMember; } }

		//スキル最大レベルを返す
		public override int MaxSkillLevel { get { return MaxLevel; } }

		/// <summary>魔法ランク</summary>
		public override int MagicRank { get { return 2; } }


		/// <summary>魔法使用：成否判定済み</summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			//対象が無い
			if (cs_target == null) return false;

			//対象がすでに死んでいる
			if (cs_target.IsConditionDead)
			{
				log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
				return false;
			}

			//使えない条件が有れば終了
			if (!IsUsable(cs_own, log)) return false;

			// Both condition kinds are resolved before the target is touched, so a status_kind
			// outside the mapped set throws here, before any use is spent.
			ConditionParameter.ConditionKinds cond_enh = GetEnhanceCondition();
			ConditionParameter.ConditionKinds cond_dmg = GetDamageCondition();

			// The status-damage entry for this stat is read first, because a damaged stat is
			// repaired instead of enhanced.
			ConditionParamStatusDamage cpri =
				(ConditionParamStatusDamage)cs_target.CharCondition.ConditionParams[(int)cond_dmg];
			// When the damage condition is active, the cast only clears it and returns true. It
			// spends a use without granting the enhancement, even if the enhance slot would have
			// accepted it.
			if (cpri.IsEnableCondition)
			{
				cpri.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用し回復した");
				RemainsUses--;
				return true;
			}
			else
			{
				ConditionParamEnhance cpm =
					(ConditionParamEnhance)cs_target.CharCondition.ConditionParams[(int)cond_enh];
				// Reached only for an undamaged stat; IsAvailable decides whether the enhancement
				// is applied or only the "no change" line is logged.
				if (cpm.IsAvailable)
				{
					// Duration uses CalcLongTurn with 0 as the second argument. Strength is the
					// fixed 20 from GetEnhancePoint, so level cannot change it here.
					int turn = CalcLongTurn(cs_own, 0, log);
					int point = GetEnhancePoint();

					cpm.SetCondition(cs_target, turn, point, log);
					log.AddLine(cs_target.CharName + "に" + MagicName + "を使用した");
				}
				else
				{
					log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
				}
				// Spent whether the enhancement was applied or refused.
				RemainsUses--;
				return true;
			}
		}

		//書き込み：スキル固有のデータがある時はオーバーライドして必ず使う
		public override void Write(System.IO.BinaryWriter w)
		{
			// Base data, then version 1, then the stat kind.
			base.Write(w);
			int ver = 1;
			w.Write(ver);
			// The stat kind is written as an int after the version, so Read can restore which stat
			// the instance enhances.
			w.Write((int)status_kind);
		}

		//読み込み：オーバーライドして必ず使う
		public override void Read(System.IO.BinaryReader r)
		{
			// Same order as Write: base, version, then the level check before the kind is read.
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) throw new Exception("バージョンの不一致 " + "SkillParamCOMmgkEnhanceStatus");

			//異常出力防止：レベルがおかしいときは読み込みエラーにする
			if (skill_level > MaxLevel) throw new Exception("読み込みエラー " + "SkillParamCOMmgkEnhanceStatus");

			// Read last, matching the write order; it replaces the strength default left by the
			// parameterless constructor.
			int kind = r.ReadInt32();
			status_kind = (SkillParameter.SkillKinds)kind;
		}

		//読み込み＆スキルの作成
		public static SkillParamCOMmgkEnhanceStatus ReadCreate(System.IO.BinaryReader r)
		{
			// Read restores status_kind; before that call the instance holds the default strength
			// kind.
			SkillParamCOMmgkEnhanceStatus newskl = new SkillParamCOMmgkEnhanceStatus();
			newskl.Read(r);
			return newskl;
		}

		//派生クラスはオーバーライドする
		//複製作成：importantなパラメータのみ複製。msgは除く(nullにすること)
		public override object Clone()
		{
			SkillParamCOMmgkEnhanceStatus newskl = new SkillParamCOMmgkEnhanceStatus();
			// status_kind must be copied, or the clone would fall back to the strength kind from
			// the field initializer.
			newskl.status_kind = status_kind;
			newskl.skill_level = this.skill_level;
			newskl.max_uses = this.max_uses;
			newskl.remains_uses = this.remains_uses;

			return newskl;
		}

		//習得可能：スキルポイントや経験点、使用条件など総合的に判断する
		public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk)
		{
			// Takes the kind as a parameter because one class serves every stat. The learned skill
			// is looked up by that kind and cast to this class, and null means not learned yet,
			// which counts as learnable.
			SkillParamCOMmgkEnhanceStatus skl = (SkillParamCOMmgkEnhanceStatus)cs.Skills.GetLearnedSkill(sk);
			if (skl == null) return true;

			//今のレベルが最大レベルに達していたら習得できないことにする
			if (skl.SkillLevel >= MaxLevel) return false;

			return true;
		}

	}
}
