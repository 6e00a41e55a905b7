/*
 * Special weapons identified by a CustomWeaponIDs value held in custom_id. Each id has a static
 * factory that sets quality and weapon kind, calls SetDefaultParam, then sets name, annex effects
 * and id; the race-slayer factories also bind hitted_funk to the new weapon's HitSlayer. Price,
 * level requirement and description switch on custom_id, and both Clone and the stream reader
 * rebuild weapons through the factory for the id, so the id is the only per-weapon value carried
 * over. The last two methods build a random weapon from a caller-supplied annex list and a target
 * level.
 */
namespace RpgParameters
{
	using RpgParameters;
	using System.IO;

	public class WeaponParamCustom : WeaponParameter
	{
		/// <summary>
		/// Write stores these as ints and the reader casts them back, so existing numbers must stay
		/// fixed; 0 is the enum default and falls into every default branch.
		/// </summary>
		public enum CustomWeaponIDs
		{

			Unknown = 0

			, StaffIce = 1  //冷気攻撃でスライムを弱らせるスタッフ
			, MaceIce = 2   //冷気攻撃でスライムを弱らせるメイス
			, DaggerIce = 3  //冷気攻撃でスライムを弱らせるダガー
			, ClubIce = 4  //冷気攻撃でスライムを弱らせる棒
			, GreatClubIce = 5  //冷気攻撃でスライムを弱らせる両手持ちの棒
			, ClubSlime = 6    //冷気攻撃でスライムを弱らせる棒

            , SlayerSlimeClub= 7  //スライム殺し
            , SlayerHumanLSword = 8 //人間殺しの剣
            , SlayerHumanCrossbow = 9 //人間殺しのクロスボウ
            , SlayerElfRapier = 10 //エルフ殺しのレイピア
            , SlayerElfBow = 11 //エルフ殺しの弓
            , SlayerDwarfAxe = 12 //ドワーフ殺しの戦士アックス
            , SlayerMinotaurGAxe = 13 //ミノタウロス殺しの重戦士アックス

			, GolemHammer=14 //ゴーレム退治のハンマー
		}
		public WeaponParamCustom()
			: base()
		{
		}
		// 種類
		public override ItemParameter.ItemKinds ItemKind
		{
			get { return ItemParameter.ItemKinds.WeaponCustom; }
		}
		// 装備可能なレベル
		public override int UnderLevel
		{
			get
			{
				// The slime slayer needs 5, the other slayers and the golem hammer 7, the ice
				// weapons and the slime club 1; any other id, such as Unknown, gives 100.
				switch (custom_id)
				{
					case CustomWeaponIDs.SlayerSlimeClub:  //スライム殺し
                        return 5;
					case CustomWeaponIDs.SlayerHumanLSword: //人間殺しの剣
					case CustomWeaponIDs.SlayerHumanCrossbow: //人間殺しのクロスボウ
					case CustomWeaponIDs.SlayerElfRapier: //エルフ殺しのレイピア
					case CustomWeaponIDs.SlayerElfBow: //エルフ殺しの弓
					case CustomWeaponIDs.SlayerDwarfAxe: //ドワーフ殺しの戦士アックス
					case CustomWeaponIDs.SlayerMinotaurGAxe: //ミノタウロス殺しの重戦士アックス
                        return 7;
                    case CustomWeaponIDs.GolemHammer:
                        return 7;
                    case CustomWeaponIDs.StaffIce:						//冷気攻撃でスライムを弱らせるスタッフ
					case CustomWeaponIDs.MaceIce:						//冷気攻撃でスライムを弱らせるメイス
					case CustomWeaponIDs.DaggerIce:					//冷気攻撃でスライムを弱らせるダガー
					case CustomWeaponIDs.ClubIce:						//冷気攻撃でスライムを弱らせる棒
                    case CustomWeaponIDs.GreatClubIce:					//冷気攻撃でスライムを弱らせる棒
                        return 1;
                    case CustomWeaponIDs.ClubSlime:
                        return 1;
                    default:
                        return 100;
                }
            }
		}
		// 価格
		public override int Price
		{
			get
			{
				// Same grouping as UnderLevel: 100000 for the slime slayer, 500000 for the other
				// slayers and the golem hammer, 100 for ice weapons, 1000 for the slime club, and
				// 1 for any other id.
				switch (custom_id)
				{
					case CustomWeaponIDs.SlayerSlimeClub:  //スライム殺し
						return 100000;
					case CustomWeaponIDs.SlayerHumanLSword: //人間殺しの剣
					case CustomWeaponIDs.SlayerHumanCrossbow: //人間殺しのクロスボウ
					case CustomWeaponIDs.SlayerElfRapier: //エルフ殺しのレイピア
					case CustomWeaponIDs.SlayerElfBow: //エルフ殺しの弓
					case CustomWeaponIDs.SlayerDwarfAxe: //ドワーフ殺しの戦士アックス
					case CustomWeaponIDs.SlayerMinotaurGAxe: //ミノタウロス殺しの重戦士アックス
						return 500000;
					case CustomWeaponIDs.GolemHammer:
						return 500000;
                    case CustomWeaponIDs.StaffIce:						//冷気攻撃でスライムを弱らせるスタッフ
					case CustomWeaponIDs.MaceIce:						//冷気攻撃でスライムを弱らせるメイス
					case CustomWeaponIDs.DaggerIce:					//冷気攻撃でスライムを弱らせるダガー
					case CustomWeaponIDs.ClubIce:						//冷気攻撃でスライムを弱らせる棒
					case CustomWeaponIDs.GreatClubIce:					//冷気攻撃でスライムを弱らせる棒
                        return 100;
                    case CustomWeaponIDs.ClubSlime:
                        return 1000;
                    default:
                        return 1;
                }
            }
		}
		/// <summary>
		/// Starts as Unknown, the enum default; within this class only the factories set it, so a
		/// weapon made with the bare constructor hits every default branch.
		/// </summary>
		protected CustomWeaponIDs custom_id;

		/// <summary>
		/// Hook signatures; the fields start null and a hook runs only when assigned. Of the
		/// factories in this class only the slayers assign one, hitted_funk, so parry and block do
		/// nothing for every weapon created here.
		/// </summary>
		public delegate void AttackDefenced(CharStatus cs_atk, CharStatus cs_def, System.Random rnd, RpgLogger log);
        protected AttackDefenced parried_funk=null;
		protected AttackDefenced blocked_funk=null;

		public delegate void AttackHitted(CharStatus cs_atk, CharStatus cs_def, bool is_critical, System.Random rnd, RpgLogger log);
        protected AttackHitted hitted_funk=null;

		// パリィされたとき
		public override void AttackParried(CharStatus cs_atk, CharStatus cs_def, RpgLogger log, System.Random rnd)
		{
            if (parried_funk != null) parried_funk(cs_atk, cs_def, rnd, log);
		}
		// 受け流されたとき
		public override void AttackBlocked(CharStatus cs_atk, CharStatus cs_def, RpgLogger log, System.Random rnd)
		{
            if (blocked_funk != null) blocked_funk(cs_atk, cs_def, rnd, log);
		}
		// 命中時の追加効果
		public override void AttackHitAnnex(CharStatus cs_atk, CharStatus cs_def, bool bCrit, RpgLogger log, System.Random rnd)
		{
            // The custom hook runs before the base annex handling, so a slayer result such as
            // death is applied before any inherited on-hit effects.
            if (hitted_funk != null)
                hitted_funk(cs_atk, cs_def, bCrit, rnd, log);

            base.AttackHitAnnex(cs_atk, cs_def, bCrit, log, rnd);
		}
		// 詳細説明
		public override string Details()
		{
			// An id with no case, including Unknown, returns an empty description.
			switch (custom_id)
			{
				case CustomWeaponIDs.StaffIce:						//冷気攻撃でスライムを弱らせるスタッフ
					return "冷気攻撃でスライムを弱らせるスタッフ";
				case CustomWeaponIDs.MaceIce:						//冷気攻撃でスライムを弱らせるメイス
					return "冷気攻撃でスライムを弱らせるメイス";
				case CustomWeaponIDs.DaggerIce:					//冷気攻撃でスライムを弱らせるダガー
					return "冷気攻撃でスライムを弱らせるダガー";
				case CustomWeaponIDs.ClubIce:						//冷気攻撃でスライムを弱らせる棒
					return "冷気攻撃でスライムを弱らせる棒";
				case CustomWeaponIDs.GreatClubIce:					//冷気攻撃でスライムを弱らせる両手で持つ棒
					return "冷気攻撃でスライムを弱らせる両手で持つ棒";
				case CustomWeaponIDs.ClubSlime:						//冷気攻撃でスライムを弱らせる棒
					return "冷気攻撃でスライムを弱らせる棒";

				case CustomWeaponIDs.SlayerSlimeClub:  //スライム殺し
                    return "この武器を使うとスライムはすぐ死ぬ";
				case CustomWeaponIDs.SlayerHumanLSword: //人間殺しの剣
				case CustomWeaponIDs.SlayerHumanCrossbow: //人間殺しのクロスボウ
				case CustomWeaponIDs.SlayerElfRapier: //エルフ殺しのレイピア
				case CustomWeaponIDs.SlayerElfBow: //エルフ殺しの弓
				case CustomWeaponIDs.SlayerDwarfAxe: //ドワーフ殺しの戦士アックス
				case CustomWeaponIDs.SlayerMinotaurGAxe: //ミノタウロス殺しの重戦士アックス
					return "この武器を使うとすぐ死ぬ";

				case CustomWeaponIDs.GolemHammer: //ゴーレム退治のハンマー
					return "ゴーレムを退治するためのハンマー";
				default:
					return "";
			}
		}
		// 要素の書き込み
		public override void Write(BinaryWriter w)
		{
			// バージョン
			int version = 1;
			// Layout: version, name, kind as int, a second version, then the id as int; quality,
			// weapon kind and annexes are not written, since the reader recreates them from the id
			// through the factory.
			w.Write(version);
			// 名前
			w.Write(ItemName);
			// 種類
			w.Write((int)ItemKind);
			// バージョン
			int chunk_ver = 1;
			w.Write(chunk_ver);
			// ID
			w.Write((int)custom_id);
		}
		// 要素の読み込み
		public static WeaponParamCustom ReadCreateWeaponCustom(BinaryReader r)
		{
			// バージョン 
			int version = r.ReadInt32();
			// Reads only a version and the id; the name and kind that Write places before the
			// second version are not read here, and the name comes from the factory instead.
			if (version != 1)
			{
				throw new System.Exception("バージョンの不一致 WeaponParamCustom");
			}
			// ID
			int cv = (r.ReadInt32());
			CustomWeaponIDs cid = (CustomWeaponIDs)cv;
			switch (cid)
			{
				case CustomWeaponIDs.StaffIce:						//冷気攻撃でスライムを弱らせるスタッフ
				case CustomWeaponIDs.MaceIce:						//冷気攻撃でスライムを弱らせるメイス
				case CustomWeaponIDs.DaggerIce:					//冷気攻撃でスライムを弱らせるダガー
				case CustomWeaponIDs.ClubIce:						//冷気攻撃でスライムを弱らせる棒
				case CustomWeaponIDs.GreatClubIce:					//冷気攻撃でスライムを弱らせる両手で持つ棒
					return CreateIceWeapon(cid);
				case CustomWeaponIDs.ClubSlime:						//冷気攻撃でスライムを弱らせる棒
					return CreateClubSlime();

				case CustomWeaponIDs.SlayerSlimeClub:  //スライム殺し
					return CreateSlimeSlayer();
				case CustomWeaponIDs.SlayerHumanLSword: //人間殺しの剣
					return CreateHumanSlayerLSword();
				case CustomWeaponIDs.SlayerHumanCrossbow: //人間殺しのクロスボウ
					return CreateHumanSlayerCrossbow();
				case CustomWeaponIDs.SlayerElfRapier: //エルフ殺しのレイピア
					return CreateElfSlayerRapier();
				case CustomWeaponIDs.SlayerElfBow: //エルフ殺しの弓
					return CreateElfSlayerBow();
				case CustomWeaponIDs.SlayerDwarfAxe: //ドワーフ殺しの戦士アックス
					return CreateDwarfSlayerAxe();
				case CustomWeaponIDs.SlayerMinotaurGAxe: //ミノタウロス殺しの重戦士アックス
					return CreateMinotaurSlayerGAxe();

				case CustomWeaponIDs.GolemHammer: //ゴーレム退治のハンマー
					return CreateGolemHammer();
			}
			// An unrecognised id, including Unknown, returns null here rather than throwing.
			return null;
		}
		// クローン
		public override object Clone()
		{
			// Rebuilds through the factory for custom_id instead of copying fields, so values
			// changed on this instance after creation are not carried over, and a slayer copy gets
			// a hitted_funk bound to the copy itself.
			switch (custom_id)
			{
				case CustomWeaponIDs.StaffIce:						//冷気攻撃でスライムを弱らせるスタッフ
				case CustomWeaponIDs.MaceIce:						//冷気攻撃でスライムを弱らせるメイス
				case CustomWeaponIDs.DaggerIce:					//冷気攻撃でスライムを弱らせるダガー
				case CustomWeaponIDs.ClubIce:						//冷気攻撃でスライムを弱らせる棒
				case CustomWeaponIDs.GreatClubIce:					//冷気攻撃でスライムを弱らせる棒
					return CreateIceWeapon(custom_id);
				case CustomWeaponIDs.ClubSlime:						//冷気攻撃でスライムを弱らせる棒
					return CreateClubSlime();

				case CustomWeaponIDs.SlayerSlimeClub:  //スライム殺し
					return CreateSlimeSlayer();
				case CustomWeaponIDs.SlayerHumanLSword: //人間殺しの剣
					return CreateHumanSlayerLSword();
				case CustomWeaponIDs.SlayerHumanCrossbow: //人間殺しのクロスボウ
					return CreateHumanSlayerCrossbow();
				case CustomWeaponIDs.SlayerElfRapier: //エルフ殺しのレイピア
					return CreateElfSlayerRapier();
				case CustomWeaponIDs.SlayerElfBow: //エルフ殺しの弓
					return CreateElfSlayerBow();
				case CustomWeaponIDs.SlayerDwarfAxe: //ドワーフ殺しの戦士アックス
					return CreateDwarfSlayerAxe();
				case CustomWeaponIDs.SlayerMinotaurGAxe: //ミノタウロス殺しの重戦士アックス
					return CreateMinotaurSlayerGAxe();

				case CustomWeaponIDs.GolemHammer: //ゴーレム退治のハンマー
					return CreateGolemHammer();
			}
			// Unlike the stream reader, an unknown id throws here.
			throw new System.Exception("不明なID WeaponParamCustom");
		}
		// 種族限定殺し
		public void HitSlayer(CharStatus cs_atk, CharStatus cs_def, bool is_critical, System.Random rnd, RpgLogger log)
		{
			// 種族
			if ((cs_def.BaseParam.Race == BaseParameter.Races.Slime && custom_id == CustomWeaponIDs.SlayerSlimeClub)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Human && custom_id == CustomWeaponIDs.SlayerHumanLSword)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Human && custom_id == CustomWeaponIDs.SlayerHumanCrossbow)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Elf && custom_id == CustomWeaponIDs.SlayerElfRapier)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Elf && custom_id == CustomWeaponIDs.SlayerElfBow)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Dwarf && custom_id == CustomWeaponIDs.SlayerDwarfAxe)
			|| (cs_def.BaseParam.Race == BaseParameter.Races.Minotaur && custom_id == CustomWeaponIDs.SlayerMinotaurGAxe)
				)
			{
				// Reached only when the defender's race matches this weapon's slayer id, e.g. a
				// Human target hit by SlayerHumanLSword; any other pairing leaves the target
				// untouched. A critical hit sets HitPoint to 0 and marks the target dead.
				if (is_critical)
				{
					cs_def.HitPoint = 0;
					cs_def.SetConditionDead();
					if (log != null)
					{
						log.AddLine(cs_def.CharName + "は死んだ");
					}
				}
				else
				{
					// Next(4) returns 0 to 3, one branch each with equal odds; the default label
					// shares case 3's body and is not reached by these values.
					int r = rnd.Next(4);
					switch (r)
					{
						// A target not yet cursed is cursed; one already cursed takes luck-based
						// status damage with 30 instead, so an existing curse is not simply
						// applied again.
						case 0:
							{
								// 呪い or ステータスダメージ(運補正
								if (ConditionParamCurse.GetCondition(cs_def).IsEnableCondition)
								{
									// 呪い以外の状態異常
									ConditionParamStatusDamage.SetDamageLuck(cs_def, 30, null);
									if (log != null)
									{
										log.AddLine(cs_def.CharName + "はステータスダメージを受けた");
									}
								}
								else
								{
									// 呪い
									if (ConditionParamCurse.SetCurse(cs_def))
									{
										// The log line is written only when SetCurse reports
										// success.
										if (log != null)
										{
											log.AddLine(cs_def.CharName + "は呪いにかかった");
										}
									}
								}
							}
							break;
						// An unparalysed target is paralysed with 100; a target already paralysed
						// is turned to stone with 300 instead.
						case 1:
							{
								// 石化 or 麻痺
								if (ConditionParamParalysis.GetCondition(cs_def).IsEnableCondition)
								{
									// 石化
									if (ConditionParamStone.SetStone(cs_def, 300))
									{
										if (log != null)
										{
											log.AddLine(cs_def.CharName + "は石になった");
										}
									}
								}
								else
								{
									// 麻痺
									if (ConditionParamParalysis.SetParalysis(cs_def, 100))
									{
										if (log != null)
										{
											log.AddLine(cs_def.CharName + "は麻痺した");
										}
									}
								}
							}
							break;
						// Stone with 300 regardless of prior conditions, logged only when SetStone
						// returns true.
						case 2:
							{
								// 石化
								if (ConditionParamStone.SetStone(cs_def, 300))
								{
									if (log != null)
									{
										log.AddLine(cs_def.CharName + "は石になった");
									}
								}
							}
							break;
						default:
						// Marks the target dead without setting HitPoint to 0, unlike the critical
						// branch.
						case 3:
							{
								// 瀕死
								cs_def.SetConditionDead();
								if (log != null)
								{
									log.AddLine(cs_def.CharName + "は死んだ");
								}
							}
							break;
					}
				}
			}
		}

		// 冷気加護のつく氷武器
		public static WeaponParamCustom CreateIceWeapon(CustomWeaponIDs cw)
		{
			// The factories share one order: bare constructor, quality and weapon kind,
			// SetDefaultParam, then name, annexes and custom_id. Ice weapons are Cheap; Staff is
			// preset, so an id outside the five ice ids still yields a staff.
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.Cheap;
			wp.weapon_kind = WeaponKinds.Staff;
			switch (cw)
			{
				case CustomWeaponIDs.StaffIce:
					wp.weapon_kind = WeaponKinds.Staff; 
					break;
				case CustomWeaponIDs.MaceIce:
					wp.weapon_kind = WeaponKinds.Mace; 
					break;
				case CustomWeaponIDs.DaggerIce:
					wp.weapon_kind = WeaponKinds.Dagger; 
					break;
				case CustomWeaponIDs.GreatClubIce:
					wp.weapon_kind = WeaponKinds.GreatClub; 
					break;
				case CustomWeaponIDs.ClubIce:
					wp.weapon_kind = WeaponKinds.Club; 
					break;
			}
			SetDefaultParam(wp);
			// The name uses the kind chosen above, e.g. MaceIce gets the mace kind name after the
			// prefix.
			wp.ItemName = "アイス " + WeaponParameter.GetWeaponKindName(wp.weapon_kind);
			// A new list replaces whatever AnnexList held after SetDefaultParam, so Freezing is
			// the only annex.
			wp.AnnexList = new System.Collections.Generic.List<WeaponParameter.WeaponAnnexTypes>(1);
			wp.AnnexList.Add(WeaponAnnexTypes.Freezing);
			wp.custom_id = cw;
			return wp;
		}
		public static WeaponParamCustom CreateIceWeapon(System.Random rnd)
		{
			// Next(5) yields 0 to 4 with equal odds; 4 falls to the default branch and gives
			// GreatClubIce. ClubSlime is never picked here.
			int n = rnd.Next(5);
			CustomWeaponIDs cwid = CustomWeaponIDs.StaffIce;
			switch (n)
			{
				case 0:
						cwid = CustomWeaponIDs.StaffIce;
					break;
				case 1:
						cwid = CustomWeaponIDs.MaceIce;
					break;
				case 2:
						cwid = CustomWeaponIDs.DaggerIce;
					 break;
				case 3:
						cwid = CustomWeaponIDs.ClubIce;
					break;
				default:
						cwid = CustomWeaponIDs.GreatClubIce;
					break;
			}
			return CreateIceWeapon(cwid);
		}
		// スライム退治用の武器
		public static WeaponParamCustom CreateClubSlime()
		{
			// A Cheap club with a single Freezing annex, like ClubIce, but with its own name, id,
			// and the 1000 price.
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.Cheap;
			wp.weapon_kind = WeaponKinds.Club;
			SetDefaultParam(wp);
			wp.ItemName = "スライム退治の棒";
			wp.AnnexList = new System.Collections.Generic.List<WeaponParameter.WeaponAnnexTypes>(1);
			wp.AnnexList.Add(WeaponAnnexTypes.Freezing);
			wp.custom_id = CustomWeaponIDs.ClubSlime;
			return wp;
		}
		public static WeaponParamCustom CreateSlimeSlayer()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.Normal;
			wp.weapon_kind = WeaponKinds.Club;
			SetDefaultParam(wp);
			wp.ItemName = "スライム殺しの棍棒 ";
			wp.custom_id = CustomWeaponIDs.SlayerSlimeClub;
			// The delegate is bound to this new instance, so HitSlayer compares the defender's
			// race with this weapon's custom_id; without it the slayer would have no on-hit
			// effect.
			wp.hitted_funk = wp.HitSlayer;
			return wp;
		}
		public static WeaponParamCustom CreateHumanSlayerLSword()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			// The human, elf, dwarf and minotaur slayers are HighQuality, while the slime slayer
			// is Normal.
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.LongSword;
			SetDefaultParam(wp);
			wp.ItemName = "人殺しの長剣 ";
			wp.custom_id = CustomWeaponIDs.SlayerHumanLSword;
			wp.hitted_funk = wp.HitSlayer;
			return wp;
		}
		public static WeaponParamCustom CreateHumanSlayerCrossbow()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.LightCrossBow;
			SetDefaultParam(wp);
			wp.ItemName = "人殺しのクロスボウ ";
			wp.custom_id = CustomWeaponIDs.SlayerHumanCrossbow;
			wp.hitted_funk = wp.HitSlayer;
			return wp;

		}
		public static WeaponParamCustom CreateElfSlayerRapier()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.Rapier;
			SetDefaultParam(wp);
			wp.ItemName = "エルフ殺しのレイピア ";
			wp.custom_id = CustomWeaponIDs.SlayerElfRapier;
			wp.hitted_funk = wp.HitSlayer;
			return wp;

		}
		public static WeaponParamCustom CreateElfSlayerBow()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.ShortBow;
			SetDefaultParam(wp);
			wp.ItemName = "エルフ殺しの弓 ";
			wp.custom_id = CustomWeaponIDs.SlayerElfBow;
			wp.hitted_funk = wp.HitSlayer;
			return wp;
		}
		public static WeaponParamCustom CreateDwarfSlayerAxe()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.Axe;
			SetDefaultParam(wp);
			wp.ItemName = "ドワーフ殺しの斧 ";
			wp.custom_id = CustomWeaponIDs.SlayerDwarfAxe;
			wp.hitted_funk = wp.HitSlayer;
			return wp;
		}
		public static WeaponParamCustom CreateMinotaurSlayerGAxe()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.HighQuality;
			wp.weapon_kind = WeaponKinds.GreatAxe;
			SetDefaultParam(wp);
			wp.ItemName = "ミノタウロス殺し ";
			wp.custom_id = CustomWeaponIDs.SlayerMinotaurGAxe;
			wp.hitted_funk = wp.HitSlayer;
			return wp;
		}

		// ゴーレム退治用　ハンマー
		public static WeaponParamCustom CreateGolemHammer()
		{
			WeaponParamCustom wp = new WeaponParamCustom();
			wp.quality_type = QualityTypes.Normal;
			wp.weapon_kind = WeaponKinds.Hammer;
			SetDefaultParam(wp);
			wp.ItemName = "ゴーレム退治のハンマー";
			// Two fixed annexes, Curse and StatusDamageLuck1, and no hit delegate, so no race
			// check runs for this hammer.
			wp.AnnexList = new System.Collections.Generic.List<WeaponParameter.WeaponAnnexTypes>(2);
			wp.AnnexList.Add(WeaponAnnexTypes.Curse);
			wp.AnnexList.Add(WeaponAnnexTypes.StatusDamageLuck1);
			wp.custom_id = CustomWeaponIDs.GolemHammer;
			return wp;
		}
		// 両手用 リストのレベルを満たす特殊武器
		public static WeaponParameter CreateAnnexTwoHandedWeapon(int lvl, System.Random rnd, System.Collections.Generic.List<WeaponAnnexTypes> alst)
		{
			// 種類をランダムに選ぶ
			WeaponParameter.WeaponKinds wk = WeaponKinds.GreatClub;
			// Next(4): 0 gives GreatAxe, 1 GreatHammer, 2 GreatSword, and 3 keeps the initial
			// GreatClub.
			int n = rnd.Next(4);
			switch (n)
			{
				case 0:
					wk = WeaponKinds.GreatAxe;
					break;
				case 1:
					wk = WeaponKinds.GreatHammer;
					break;
				case 2:
					wk = WeaponKinds.GreatSword;
					break;
				default:
					break;
			}
			// 特殊効果を付ける 
			return CreateAnnexWeapon(wk, lvl, rnd, alst);
		}
		// 種類を指定して リストのレベルを満たす特殊武器
		public static WeaponParameter CreateAnnexWeapon(WeaponParameter.WeaponKinds wk, int lvl, System.Random rnd, System.Collections.Generic.List<WeaponAnnexTypes> alst)
		{
			// 有効な特殊能力のリスト
			var wpa = new System.Collections.Generic.List<WeaponAnnexTypes>(2);
			// Draws random entries from alst and removes each, so the caller's list is consumed;
			// entries whose Annex2Rank is below lvl are kept, up to two. The list is indexed
			// before its count is tested, so alst must hold at least one entry on entry.
			while (wpa.Count < 2)
			{
				int n = rnd.Next(alst.Count);
				var wa = alst[n];
				alst.RemoveAt(n);
				int l = Annex2Rank(wa);
				if (l < lvl)
				{
					wpa.Add(wa);
				}
				// Stops once alst is exhausted, so fewer than two annexes, or none, may be kept.
				if (alst.Count == 0)
				{
					break;
				}
			}
			// パワーの合計
			WeaponAnnexTypes a1 = WeaponAnnexTypes.Nothing;
			WeaponAnnexTypes a2 = WeaponAnnexTypes.Nothing;
			// Unfilled slots stay Nothing, and Annex2Rank of Nothing still enters the sum below.
			if (wpa.Count > 0) a1 = wpa[0];
			if (wpa.Count > 1) a2 = wpa[1];
			int rank1 = Annex2Rank(a1);
			int rank2 = Annex2Rank(a2);
			// Level left after both ranks, minus one, picks the quality: with lvl 6 and ranks 2
			// and 1, n2 is 2 and gives Quality; 0 or below gives Cheap, 1 Normal, 3 or more
			// HighQuality.
			int n2 = lvl - rank1 - rank2 - 1;
			QualityTypes qt = QualityTypes.Cheap;
			switch (n2)
			{
				case 1:
					qt = QualityTypes.Normal; break;
				case 2:
					qt = QualityTypes.Quality; break;
				default:
					if (n2 > 2) qt = QualityTypes.HighQuality; break;
			}
			// 名称をオートで決める
			WeaponParameter wp = CreateWeapon(wk, qt, a1, a2);
			return wp;
		}
	}
}
