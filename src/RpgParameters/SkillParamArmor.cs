/*
 * Passive armor-proficiency skill, one instance per armor kind, with the kind fixed at
 * construction. Robe and Cloth cap at level 1, and the other kinds cap at 25. Each level adds 3
 * defence through ArmorDefenceMod. Write and Read form a pair: base data first, then a version
 * integer. Read rejects a wrong version, an over-cap level or a kind outside the AmRobe–AmPlate
 * enum range.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 防具の装備可能化ライバースキルクラス
	/// </summary>
	public class SkillParamArmor : SkillParamLearningLevel
	{
		/// <summary>スキルの最大レベル</summary>
		public const int MaxLevel = 25;
		/// <summary>スキルカテゴリ</summary>
		public const SkillTypes SType = SkillTypes.Passive;
		/// <summary>スキルのクラス</summary>
		public const SkillCategories SCategory = SkillCategories.Armor;

		/// <summary>スキルの種類</summary>
		protected SkillKinds skill_kind;

		/////////////////////////////////////////////////////////////////

		/// <summary>コンストラクタ</summary>
		public SkillParamArmor(SkillKinds sk)
		{
			// The kind is kept only here, and Clone passes it on to the copy.
			skill_kind = sk;
		}

		// スキルのスロットの種類を RWモードで取得
		public override SkillTypes SkillType
		{
			get { return SkillTypes.Passive; }
		}
		// スキルのクラスを取得する
		public override SkillCategories SkillCategory
		{
			get { return SkillCategories.Armor; }
		}
		// スキルの種類を取得する
		public override SkillKinds Skillkind
		{
			get { return skill_kind; }
		}
		// スキルの名称を取得する
		public override string SkillName
		{
			get { return SName(Skillkind); }
		}
		// スキルの詳細データを取得する
		public override string SkillDetails
		{
			get { return SDetails(Skillkind); }
		}
		// スキルの最大レベルを取得する R
		public override int MaxSkillLevel
		{
			get
			{
				// Only Robe and Cloth are one-step skills, so learning them once maxes them out.
				switch (Skillkind)
				{
					case SkillKinds.AmRobe:
					case SkillKinds.AmCloth:	return 1;
					default:					return MaxLevel;
				}
			}
		}

		// 防具の防御力修正値を取得する
		public virtual int ArmorDefenceMod()
		{
			// Linear bonus: level 10 gives 30 and level 25 gives 75.
			return	skill_level * 3;
		}

		// classからファイルに書き込む
		public override void Write(BinaryWriter w)
		{
			base.Write(w);	// 基本クラスの番号

			// Read expects exactly this value, so changing it makes older saves fail to load.
			int vnum = 1;	// バージョン番号(互換用)
			w.Write(vnum);
		}

		// ファイルから読み込む
		//	BinaryReader r			: 読み込みリーダー
		public override void Read(BinaryReader r)
		{
			base.Read(r);	// 基本クラスは settype まで読み込んでいる

			// The version must come right after the base data, in the same order Write used.
			int vnum = r.ReadInt32();
			if (vnum!=1)
				throw new Exception("バージョンの不一致 SkillParamArmor");

			// 終了チェック まだスロットへのポインタは設定されていない
			if (skill_level > MaxLevel)
				throw new Exception("読み込みエラー SkillParamArmor");

			// The range check compares enum integers, so it assumes the armor kinds sit together
			// between AmRobe and AmPlate.
			if ((int)Skillkind < (int)SkillKinds.AmRobe)
				throw new Exception("読み込みエラー SkillParamArmor");
			if ((int)Skillkind > (int)SkillKinds.AmPlate)
				throw new Exception("読み込みエラー SkillParamArmor");
		}

		/// <summary>内容物コピーの作成</summary>
		public override object Clone()
		{
			// Only the kind and the level are copied.
			SkillParamArmor clon = new SkillParamArmor(skill_kind);

			clon.skill_level = skill_level;

			return clon;
		}

		//---------------------------------------------------------------

		// スキル名称
		public static string SName(SkillKinds sk)
		{
			switch (sk)
			{
				case SkillKinds.AmRobe:		return "ローブ";
				case SkillKinds.AmCloth:	return "布製";
				case SkillKinds.AmLeather:	return "レザーアーマー";
				case SkillKinds.AmChain:	return "チェインメール";
				case SkillKinds.AmScale:	return "スケールアーマー";
				case SkillKinds.AmPlate:	return "プレートアーマー";
			}
			// Any kind outside the six armor kinds gives null, and SDetails would then put that
			// into its text.
			return null;
		}

		// スキルの細目
		public static string SDetails(SkillKinds sk)
		{
			switch (sk)
			{
				case SkillKinds.AmRobe	: return "ローブの修得。ローブを装備できるようになる。";
				case SkillKinds.AmCloth	: return "布製の服の修得。布製の服を装備できるようになる。";
				default					:
					// The text reports the general cap of 25, the cap that applies to all kinds
					// except the two handled above.
					return SName(sk) + "の修得・習熟度。修得することで装備できるようになる。\n" +
							"スキルレベルが高くなるほど防御力が上がる。最大スキルレベルは" + MaxLevel.ToString() + "\n" +
							"修得していればレベルアップ時に自動でスキルレベルは上がるが、クラスによってスキルレベルの上がる速度は異なる。\n" +
							"レベルアップ時のスキル選択で明示的に指定することで余分にスキルレベルを上げることもできる。";
			}
		}

		/// <summary>スキルを習得できるか？</summary>
		public static bool IsLearnable(CharStatus cs, SkillKinds sk)
		{
			SkillParamArmor skill_obj;
			// Casting assumes the learned skill stored under an armor kind is a SkillParamArmor.
			skill_obj = (SkillParamArmor)cs.Skills.GetLearnedSkill(sk);
			// A skill not yet learned can always be learned.
			if (skill_obj == null)
				return true;

			switch (sk)
			{
				// Robe and Cloth, once learned, are already at their single level.
				case SkillKinds.AmRobe	:	case SkillKinds.AmCloth	:	return false;
				default					:	
					if (skill_obj.SkillLevel >= MaxLevel)
						return false;
					return true;
			}
		}

	}
}
