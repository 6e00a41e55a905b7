using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// リムーブフィアオール
	/// </summary>
	public class SkillParamPmgkRemoveFearAll : SkillParamMagic
	{
		#region メンバ

		/// <summary>
		/// スキルのマックスレベル
		/// </summary>
		public const int MaxLevel = 5;

		/// <summary>
		/// 種類
		/// </summary>
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;

		/// <summary>
		/// カテゴリ
		/// </summary>
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;

		/// <summary>
		/// 魔法のクラス
		/// </summary>
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;

		/// <summary>
		/// 特技の種類
		/// </summary>
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemoveFearAll;

		/// <summary>
		/// 魔法の名前
		/// </summary>
		public static readonly string SName = "リムーブフィアオール";

		/// <summary>
		/// 説明
		/// </summary>
		public static readonly string SDetails =
			 "味方グループの恐怖を取り除く僧侶魔法。\n";
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SkillParamPmgkRemoveFearAll()
			: base()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cs">倍率の計算に使用するCharStatus</param>
		public SkillParamPmgkRemoveFearAll(CharStatus cs)
			: base(cs)
		{
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 種類
		/// </summary>
		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Magic; }
		}

		/// <summary>
		/// カテゴリ
		/// </summary>
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.ClassPriest; }
		}


		/// <summary>
		/// 魔法のクラス
		/// </summary>
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get { return SkillParamMagic.MagicClasses.PriestMagic; }
		}


		/// <summary>
		/// 特技の種類
		/// </summary>
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.Pmgk_RemoveFearAll; }
		}

		/// <summary>
		/// 名前
		/// </summary>
		public override string SkillName
		{
			get { return SName; }
		}

		/// <summary>
		/// 説明
		/// </summary>
		public override string SkillDetails
		{
			get { return SDetails; }
		}

		/// <summary>
		/// 効果が発生する対象
		/// </summary>
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
		}

		/// <summary>
		/// 特技の最大レベル
		/// </summary>
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		/// <summary>
		/// フィールド画面でも使用可能
		/// </summary>
		public override bool IsUsableCamp 
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// 魔法のレベル(使用難易度)
		/// </summary>
		public override int MagicRank
		{
			get { return 4; }
		}

		/// <summary>
		/// 魔法の効果の種類
		/// </summary>
		public override MagicEffectKinds MagicEffect
		{
			get { return MagicEffectKinds.CureCondition; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 使用
		/// </summary>
		/// <param name="cs_own">本人</param>
		/// <param name="cs_target">対象</param>
		/// <param name="mygrp">味方グループ</param>
		/// <param name="enegrp">敵グループ</param>
		/// <param name="rnd">乱数</param>
		/// <param name="log">エラー記録クラス</param>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp,
			System.Random rnd, RpgLogger log)
		{
			// cs_target is ignored and there is no target null or death check. The whole group
			// comes from mygrp, which must not be null.
			if (!IsUsable(cs_own, log))
			{
				return false;
			}

			// グループ全員 解除処理
			foreach (CharStatus cs in mygrp.Members)
			{
				// Dead members are neither reset nor logged.
				if (!cs.IsConditionDead)
				{
					// The Fear slot is found by casting the ConditionKinds value to an int index.
					ConditionParameter c = cs.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Fear];

					if (c.IsEnableCondition)
					{
						c.ResetCondition(cs);
						log.AddLine(cs.CharName + "に" + MagicName + "を使用して恐怖は治った");
					}
					else
					{
						// A member without fear only gets a log line.
						log.AddLine(cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
					}
				}
			}


			// A use is spent and true is returned even if no member was afraid.
			this.RemainsUses--;
			
			return true;
		}

		/// <summary>
		/// バイナリ 書き込み
		/// </summary>
		/// <param name="w">書き込むストリーム</param>
		public override void Write(System.IO.BinaryWriter w)
		{
			base.Write(w);

			// Written after the base data. Read expects the version at this same position.
			int version = 1;
			w.Write(version);
		}

		/// <summary>
		/// バイナリ 読み込み
		/// </summary>
		/// <param name="r">読み込むストリーム</param>
		public override void Read(System.IO.BinaryReader r)
		{
			base.Read(r);

			int n = r.ReadInt32();
			if (n != 1)
			{
				// Only version 1 can be read.
				throw new Exception("バージョンの不一致 SkillParamPmgkRemoveFearAll");
			}

			// A level equal to MaxLevel (5) is valid. Only values above it are rejected.
			if (this.skill_level > MaxLevel)
			{
				throw new Exception("読み込みエラー SkillParamPmgkRemoveFearAll");
			}
		}

		/// <summary>
		/// バイナリ 読み込みオブジェクト作成
		/// </summary>
		/// <param name="r">読み込むストリーム</param>
		/// <returns></returns>
		public static SkillParamPmgkRemoveFearAll ReadCreate(System.IO.BinaryReader r)
		{
			// Starts from the parameterless constructor, and Read then fills the stored fields.
			SkillParamPmgkRemoveFearAll s = new SkillParamPmgkRemoveFearAll();
			s.Read(r);
			return s;
		}
				
		/// <summary>
		/// クローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Only these three fields are copied. New state needs to be added here to survive
			// cloning.
			SkillParamPmgkRemoveFearAll s = new SkillParamPmgkRemoveFearAll();
			s.skill_level = this.skill_level;
			
			s.max_uses = this.max_uses;
			s.remains_uses = this.remains_uses;
			return s;
		}

		//----- 装備条件関係メソッド -----

		/// <summary>
		/// 取得条件判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnable(CharStatus cs)
		{
			// The explicit cast throws if the learned entry for this kind is another type.
			SkillParamPmgkRemoveFearAll skill = (SkillParamPmgkRemoveFearAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveFearAll);

			if (skill == null)
			{
				return true;
			}
			else
			{
				// スキル最大レベル
				if (skill.SkillLevel >= MaxLevel)
				{
					// At MaxLevel the skill cannot be learned again.
					return false;
				}
			}

			return true;

		}

		//----- 装備条件関係メソッド -----

		/// <summary>
		/// 取得済み判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveFearAll);
		}

		#endregion
		
	}
}
