/*
 * Common group spell that gives every living member of the caster's group the negative-energy
 * resistance condition. UseMagic checks usability, works out one duration from the caster and
 * applies it to each living member whose condition slot is available, logging each result. It
 * spends one use per cast. Write and Read store the base data followed by a version integer.
 * ReadCreate builds an empty instance and fills it through Read. Clone copies the level and the
 * use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// グループに一部の死霊を受け付けなくする状態変化付加
	/// </summary>
	public class SkillParamCOMmgkResistNegativeEnergyAll : SkillParamCOMmgkResistBase
	{
		/// <summary>スキルの名称</summary>
		public static readonly string SName = "レジストネガティブエナジーオール";

		// スキルの詳細
		public static readonly string SDetails =
			"味方グループ全員に一部の死霊魔法を一定時間効かなくさせる魔法。\n" +
			"スキルレベルが高くなるほど継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString() + "\n";

		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 5;
		/// <summary>魔法の種類</summary>
		public const SkillTypes SType = SkillTypes.Magic;
		/// <summary>魔法クラス</summary>
		public const SkillCategories SCategory = SkillCategories.ClassCommon;
		/// <summary>魔法クラス</summary>
		public const MagicClasses SMagicClass = MagicClasses.CommonMagic;
		/// <summary>魔法の種類</summary>
		public const SkillKinds SKind = SkillKinds.COMmgk_ResistNegativeEnergyAll;

		/////////////////////////////////////////////////////////////////

		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkResistNegativeEnergyAll() : base()
		{
			// The empty constructor is what ReadCreate and Clone use before they fill fields in.
			;
		}
		/// <summary>コンストラクタ</summary>
		public SkillParamCOMmgkResistNegativeEnergyAll(CharStatus cs) : base(cs)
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
			get { return SkillCategories.ClassCommon; }
		}
		// 魔法のクラス
		public override MagicClasses MagicClass
		{
			get { return MagicClasses.CommonMagic; }
		}
		// スキルの種類を RWモードで取得する
		public override SkillKinds Skillkind
		{
			get { return SkillKinds.COMmgk_ResistNegativeEnergyAll; }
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
			// The target is the whole own group, so cs_target and enegrp are not used by UseMagic.
			get { return ApplyTargetModes.MyGroup; }
		}
		// スキルの最大レベルを取得する R
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		/// <summary>魔法の位階　初・下・上・極</summary>
		public override int MagicRank
		{
			get { return 3; }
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

			// The duration is worked out once from the caster, so every member gets the same turn
			// count.
			int add_turn = CalcResistTurn(cs_own, 0, log);

			foreach (CharStatus mymem in mygrp.Members)
			{
				// Dead members are skipped and get no log line.
				if (!mymem.IsConditionDead)
				{
					ConditionParamResistNegativeEnergy resi;
					// The condition array is indexed by the enum's integer value, and the result
					// is cast to the resistance condition type.
					resi = (ConditionParamResistNegativeEnergy)mymem.CharCondition.ConditionParams[
								(int)ConditionParameter.ConditionKinds.ResistNegativeEnergy];
					// Members whose condition isn't available keep their state and only get a "no
					// change" log line.
					if (resi.IsAvailable)
					{
						// The result of SetCondition isn't checked; the success message is logged
						// after every call.
						resi.SetCondition(mymem, add_turn, rnd, log);
						log.AddLine(mymem.CharName + "に" + MagicName + "を使用してネガティブエナジー防御を得た");
					}
					else
						log.AddLine(mymem.CharName + "に" + MagicName + "を使用したが変化はなかった");
				}
			}
			// One use is spent per cast, not per member, even if no member changed.
			RemainsUses--;

			return true;
		}

		// classからファイルに書き込む
		public override void Write(BinaryWriter w)
		{
			base.Write(w);	// 基本クラスの番号

			// Read accepts only this value.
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
				throw new Exception("バージョンの不一致 SkillParamCOMmgkResistNegativeEnergyAll");

			// 終了チェック まだスロットへのポインタは設定されていない
			if (skill_level > MaxLevel)
				throw new Exception("読み込みエラー SkillParamCOMmgkResistNegativeEnergyAll");
		}

		// read new SkillParamCOMmgkResistNegativeEnergyAll
		// ファイルから読み込んで新規に readクラスを作成する
		//	BinaryReader r			: 読み込みリーダー
		// 返り値				: 新規に作成された SkillParamCOMmgkResistNegativeEnergyAll
		public static SkillParamCOMmgkResistNegativeEnergyAll ReadCreate(BinaryReader r)
		{
			SkillParamCOMmgkResistNegativeEnergyAll p_obj;
			// Read fills the level and other base data; no caster is attached at this point.
			p_obj = new SkillParamCOMmgkResistNegativeEnergyAll();
			p_obj.Read(r);

			return p_obj;
		}

		/// <summary>内容物コピーの作成</summary>
		public override object Clone()
		{
			SkillParamCOMmgkResistNegativeEnergyAll clon;
			clon = new SkillParamCOMmgkResistNegativeEnergyAll();

			// Use counters are copied so the clone has the same casts left.
			clon.skill_level = skill_level;
			clon.max_uses = max_uses;
			clon.remains_uses = remains_uses;

			return clon;
		}

		// スキルを習得できるか？
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamCOMmgkResistNegativeEnergyAll skill_obj;
			skill_obj = (SkillParamCOMmgkResistNegativeEnergyAll)cs.Skills.GetLearnedSkill(SkillKinds.COMmgk_ResistNegativeEnergyAll);
			// A spell not yet learned can always be learned, and a learned one can be raised until
			// level 5.
			if (skill_obj == null)
				return true;

			if (skill_obj.SkillLevel >= MaxLevel)
				return false;
			return true;
		}
		// スキルを習得しているか？
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillKinds.COMmgk_ResistNegativeEnergyAll);
		}
	}
}
