/*
 * One weapon proficiency skill whose kind is passed to the constructor rather than fixed by the
 * class, with levels capped at 25. The kind drives the display name and description through the
 * static SName and SDetails lookups, and AttackMod turns the level into an attack bonus of 5 per
 * level. Serialization adds a version int after the base header, and Read also validates the
 * loaded level and the kind.
 */
namespace RpgParameters
{
    using RpgParameters;
    using System.IO;

	// 武器系スキル
	public class SkillParamWeapon : SkillParamLearningLevel
	{
		public const int MaxLevel = 25;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.Weapon;
		/// <summary>
		/// Set only by the constructor and not written by Write, so a reader must construct the
		/// instance with the right kind before calling Read.
		/// </summary>
		protected SkillParameter.SkillKinds skill_kind;
		public SkillParamWeapon(SkillParameter.SkillKinds sk)
		{

			skill_kind = sk;
		}
		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Passive; }
		}
		// カテゴリ取得
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.Weapon; }
		}
		// スキルの記号取得
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return skill_kind; }
		}
		// スキル名取得
		public override string SkillName
		{
			get
			{
				return SName(this.Skillkind);
			}
		}
		// スキルの説明取得
		public override string SkillDetails
		{
			get
			{
				return SDetails(this.Skillkind);
			}
		}
		// スキルレベルの最大値取得
		public override int MaxSkillLevel
		{
			get
			{
				return SkillParamWeapon.MaxLevel;
			}
		}
		// 武器の攻撃値補正
		public virtual int AttackMod()
		{
			// Linear bonus: level 3 gives 15, the cap of 25 gives 125.
			return skill_level * 5;
		}
		// 要素の書き込み
		public override void Write(BinaryWriter w)
		{
			// ヘッダ
			base.Write(w);
			// バージョン
			int v = 1; w.Write(v);
		}
		// 要素の読み込み
		public override void Read(BinaryReader r)
		{
			// ヘッダ
			base.Read(r);
			// バージョン
			int v= 1; v= r.ReadInt32();
			if (v != 1)
			{
				throw new System.Exception("バージョンの不一致 SkillParamLearningLevel");
			}
			// スキルレベル
			if (skill_level > SkillParamWeapon.MaxLevel)
			{
				// Any level above 25 coming from the stream aborts the load.
				throw new System.Exception("読み込みエラー SkillParamWeapon");
			}
			// スキルの種類
			if ((int)this.Skillkind < 1)
			{
				// Together with the next check, only kind values 1 through 22 pass; the kind came
				// from the constructor, so this validates the construction argument rather than
				// stream data.
				throw new System.Exception("読み込みエラー SkillParamWeapon");
			}
			if ((int)this.Skillkind > 22)
			{
				throw new System.Exception("読み込みエラー SkillParamWeapon");
			}
		}
		public override object Clone()
		{
			// Kind and level are both copied into a separate new object.
			var sp = new SkillParamWeapon(this.skill_kind);
			sp.skill_level = this.skill_level;
			return sp;
		}
		// 武器の種類ごとの名称
		public static string SName(SkillParameter.SkillKinds sk)
		{
			switch (sk)
			{
				case SkillParameter.SkillKinds.WpThrowing:
					return "手投げ武器";
				case SkillParameter.SkillKinds.WpDagger:
					return "ダガー";
				case SkillParameter.SkillKinds.WpStaff:
					return "スタッフ";
				case SkillParameter.SkillKinds.WpMace:
					return "メイス";
				case SkillParameter.SkillKinds.WpClub:
					return "クラブ";
				case SkillParameter.SkillKinds.WpGreatClub:
					return "グレートクラブ";
				case SkillParameter.SkillKinds.WpBow:
					return "弓";
				case SkillParameter.SkillKinds.WpGreatBow:
					return "大弓";
				case SkillParameter.SkillKinds.WpCrossBow:
					return "クロスボウ";
				case SkillParameter.SkillKinds.WpGreatCrossBow:
					return "グレートクロスボウ";
				case SkillParameter.SkillKinds.WpShortSword:
					return "ショートソード";
				case SkillParameter.SkillKinds.WpLongSword:
					return "ロングソード";
				case SkillParameter.SkillKinds.WpGreatSword:
					return "グレートソード";
				case SkillParameter.SkillKinds.WpRapier:
					return "レイピア";
				case SkillParameter.SkillKinds.WpAxe:
					return "アックス";
				case SkillParameter.SkillKinds.WpBattleAxe:
					return "バトルアックス";
				case SkillParameter.SkillKinds.WpGreatAxe:
					return "グレートアックス";
				case SkillParameter.SkillKinds.WpHammer:
					return "ハンマー";
				case SkillParameter.SkillKinds.WpGreatHammer:
					return "グレートハンマー";
				case SkillParameter.SkillKinds.WpClaw:
					return "爪";
				case SkillParameter.SkillKinds.WpFang:
					return "牙";
				case SkillParameter.SkillKinds.WpDashOneself:
					return "体当たり";
			}
			// Kinds not listed above yield null; SDetails concatenates that result, and C# string
			// concatenation treats null as empty, so the description then starts without a name
			// instead of throwing.
			return null;
		}
		// 武器の種類ごとの説明
		public static string SDetails(SkillParameter.SkillKinds sk)
		{
			return SName(sk) + "の修得・習熟度。修得することで装備できるようになる。\n"
					   + "スキルレベルが高くなるほど攻撃値(命中率)が上がる。" + "最大スキルレベルは" + SkillParamWeapon.MaxLevel.ToString() + "\n"
					   + "修得していればレベルアップ時に自動でスキルレベルは上がるが、クラスによってスキルレベルの上がる速度は異なる。\n"
					   + "レベルアップ時のスキル選択で明示的に指定することで余分にスキルレベルを上げることもできる。";
		}
		// スキルを修得できる状態か
		public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk)
		{
			// The lookup result is cast to SkillParamWeapon, so whatever is stored under this kind
			// must be of that type or the cast throws; a null result passes the cast.
			SkillParamWeapon skp = (SkillParamWeapon)cs.Skills.GetLearnedSkill(sk);
			if (skp == null)
			{
				// 未修得
				return true;
			}
			// 上限に達した？
			if (skp.SkillLevel >= MaxLevel)
			{
				// Learnable while unlearned or below 25; the character level is not checked here.
				return false;
			}
			return true;
		}

	}
}
