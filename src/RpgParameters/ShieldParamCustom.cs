/*
 * Shield items: two fixed custom shields keyed by custom_id, plus static factories that build
 * regular shields with resistance annexes. UnderLevel, Price, Write and Clone all branch on or
 * emit custom_id, so a custom shield is only complete when built through its Create method. The
 * factories roll a random kind, keep the annexes that fit the given level, and spend whatever
 * level is left on quality before calling ShieldParameter.CreateShield.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RpgParameters {
    public class ShieldParamCustom : ShieldParameter {

        public enum CustomShieldIDs {
			Unknown,
			EyeGuardSSield,
			NegativeEnergyBlockSSield
		}

		protected ShieldParamCustom.CustomShieldIDs	custom_id;

		public ShieldParamCustom() {

		}

		public override ItemParameter.ItemKinds ItemKind {
			get { 	return ItemParameter.ItemKinds.ShieldCustom;	}
		}

		public override int UnderLevel {
			get {
				// The Unknown id falls back to level 100, and in Price to 1.
				switch(this.custom_id){
				case ShieldParamCustom.CustomShieldIDs.EyeGuardSSield:
					return 6;
				case ShieldParamCustom.CustomShieldIDs.NegativeEnergyBlockSSield:
					return 6;
				default:
					return 100;
				}
			}
		}

		public override int Price {
			get {
				switch(this.custom_id){
				case ShieldParamCustom.CustomShieldIDs.EyeGuardSSield:
					return 50000;
				case ShieldParamCustom.CustomShieldIDs.NegativeEnergyBlockSSield:
					return 70000;
				default:
					return 1;
				}
			}
		}

		public override void Write( BinaryWriter w)
		{
			// The layout is version 1, item name, item kind, shield version 1, then the custom id.
			// ReadCreateShieldCustom reads an int version and then the id, matching the last two
			// values written.
			int version=1;
			w.Write(version);
			w.Write(this.ItemName);
			w.Write((int)this.ItemKind);
			int shield_ver=1;
			w.Write(shield_ver);
			w.Write((int)custom_id);
		}

		public static ShieldParamCustom ReadCreateShieldCustom(BinaryReader r)
		{
			int version = r.ReadInt32();
			if (version != 1) {
				throw new Exception("バージョンの不一致 ShieldParamCustom");
			}
			int id = r.ReadInt32();
			ShieldParamCustom.CustomShieldIDs cid = (ShieldParamCustom.CustomShieldIDs)id;
			// An unrecognised id returns null here, whereas Clone throws for the same case.
			switch (cid) {
			case ShieldParamCustom.CustomShieldIDs.EyeGuardSSield:
				return ShieldParamCustom.CreateEyeGuardSShield();
			case ShieldParamCustom.CustomShieldIDs.NegativeEnergyBlockSSield:
				return ShieldParamCustom.CreateNegativeEnergyBlockSSield();
			default:
				return null;
			}
		}

		public override object Clone()
		{
			// Rebuilds the shield from its factory, so only custom_id carries over from this
			// instance.
			switch(this.custom_id){
			case ShieldParamCustom.CustomShieldIDs.EyeGuardSSield:
				return ShieldParamCustom.CreateEyeGuardSShield();
			case ShieldParamCustom.CustomShieldIDs.NegativeEnergyBlockSSield:
				return ShieldParamCustom.CreateNegativeEnergyBlockSSield();
			default:
				throw new Exception("不明なID ShieldParamCustom");
			}
		}

		public static ShieldParamCustom CreateEyeGuardSShield()
		{
			ShieldParamCustom sp = new ShieldParamCustom();
			sp.quality_type = QualityTypes.Normal;
			sp.shield_kind = ShieldKinds.Small;
			ShieldParameter.SetDefaultParam(sp);
			sp.AnnexList = new List<ShieldParameter.ShieldAnnexTypes>(1);
			sp.AnnexList.Add(ShieldParameter.ShieldAnnexTypes.ResistBlindness);
			sp.ItemName = "アイガード シールド ";
			sp.custom_id = ShieldParamCustom.CustomShieldIDs.EyeGuardSSield;
			return sp;
		}

		public static ShieldParamCustom CreateNegativeEnergyBlockSSield()
		{
			ShieldParamCustom sp = new ShieldParamCustom();
			sp.quality_type = QualityTypes.Normal;
			sp.shield_kind = ShieldKinds.Small;
			ShieldParameter.SetDefaultParam(sp);
			sp.AnnexList = new List<ShieldParameter.ShieldAnnexTypes>(1);
			sp.AnnexList.Add(ShieldParameter.ShieldAnnexTypes.ResistNegativeEnergy);
			sp.ItemName = "耐死霊魔法 シールド ";
			sp.custom_id = ShieldParamCustom.CustomShieldIDs.NegativeEnergyBlockSSield;
			return sp;
		}

		public static ShieldParameter CreateResistParalysisBlind(int lvl, Random rnd)
		{
			ShieldParameter.ShieldKinds sk = ShieldParameter.ShieldKinds.Small;
			// Each kind has a one-in-three chance: 0 gives Large, 1 gives Great, 2 gives Small.
			// The initial Small is always overwritten by the switch.
			int rsk = rnd.Next(3);
			switch (rsk) {
				case 0: sk = ShieldParameter.ShieldKinds.Large; break;
				case 1: sk = ShieldParameter.ShieldKinds.Great; break;
				default: sk = ShieldParameter.ShieldKinds.Small; break;
			}
			ShieldParameter.QualityTypes qt = ShieldParameter.QualityTypes.Normal;
			// Quality rises with level: Normal up to 13, Quality at 14, HighQuality at 15 and
			// above.
			if (lvl > 13 ) {
				qt = ShieldParameter.QualityTypes.Quality;
			}
			if (lvl > 14) {
				qt = ShieldParameter.QualityTypes.HighQuality;
			}
			ShieldParameter sp = ShieldParameter.CreateShield(sk, qt,
			                                                  ShieldAnnexTypes.ResistBlindness,
			                                                  ShieldAnnexTypes.ResistParalysis);
			return sp;
		}

		public static ShieldParameter CreateResistBlind(Random rnd)
		{
			ShieldParameter.ShieldKinds sk = ShieldParameter.ShieldKinds.Small;
			int rsk = rnd.Next(3);
			switch (rsk) {
				case 0: sk = ShieldParameter.ShieldKinds.Large; break;
				case 1: sk = ShieldParameter.ShieldKinds.Great; break;
				default: sk = ShieldParameter.ShieldKinds.Small; break;
			}
			ShieldParameter sp = ShieldParameter.CreateShield(sk, 
																				ShieldParameter.QualityTypes.HighQuality,
			                                                  	ShieldAnnexTypes.ResistBlindness,
			                                                   	ShieldAnnexTypes.Nothing);
			return sp;
		}

		public static ShieldParameter CreateResistParalysis(Random rnd)
		{
			ShieldParameter.ShieldKinds sk = ShieldParameter.ShieldKinds.Small;
			int rsk = rnd.Next(3);
			switch (rsk) {
				case 0: sk = ShieldParameter.ShieldKinds.Large; break;
				case 1: sk = ShieldParameter.ShieldKinds.Great; break;
				default: sk = ShieldParameter.ShieldKinds.Small; break;
			}
			ShieldParameter sp = ShieldParameter.CreateShield(sk,
			                                                  ShieldParameter.QualityTypes.HighQuality,
			                                                  	ShieldAnnexTypes.ResistParalysis,
			                                                   	ShieldAnnexTypes.Nothing);
			return sp;
		}

		/// <summary>
		/// 特定の付加だけで固定して作る
		/// </summary>
		public static ShieldParameter CreateAnnexShield(int lvl, Random rnd, ShieldParameter.ShieldAnnexTypes at1
			, ShieldParameter.ShieldAnnexTypes at2=ShieldParameter.ShieldAnnexTypes.Nothing)
		{
			ShieldParameter.ShieldKinds sk = ShieldParameter.ShieldKinds.Small;
			int rsk = rnd.Next(3);
			switch (rsk) {
				case 0: sk = ShieldParameter.ShieldKinds.Large; break;
				case 1: sk = ShieldParameter.ShieldKinds.Great; break;
				default: sk = ShieldParameter.ShieldKinds.Small; break;
			}
			// Annexes are trimmed to fit the level. If at1's rank exceeds lvl, at1 is dropped and
			// at2 moves up when its own rank fits. Otherwise at2 is dropped when both ranks
			// together exceed lvl. With lvl 3 and ranks 4 and 2, only at2 remains, now as at1.
			int a1r=Annex2Rank(at1);
			int a2r=Annex2Rank(at2);
			if (a1r > lvl) {
				at1 = ShieldParameter.ShieldAnnexTypes.Nothing;
				if (a2r > lvl) {
					at2 = ShieldParameter.ShieldAnnexTypes.Nothing;
				}else{
					at1 = at2;
					at2 = ShieldParameter.ShieldAnnexTypes.Nothing;
				}
			}else{
				if ((a1r + a2r) > lvl) {
					at2 = ShieldParameter.ShieldAnnexTypes.Nothing;
				}
			}
			// Ranks are recomputed because the trimming above may have changed the annexes.
			a1r = Annex2Rank(at1);
			a2r = Annex2Rank(at2);
			//lvl = 付加ランク + 物質ランク(残りをここで)
			int qrank = lvl - a1r - a2r - 1;	// 品質ランク数で1減らす。
			// The level left over sets quality. With lvl 5 and ranks 2 and 1, qrank is 1, giving
			// Normal. A qrank of 2 gives Quality, above 2 gives HighQuality, and zero or below
			// stays Cheap.
			ShieldParameter.QualityTypes qt = ShieldParameter.QualityTypes.Cheap;
			switch (qrank) {
			case 1:		qt = ShieldParameter.QualityTypes.Normal;  break;
			case 2:		qt = ShieldParameter.QualityTypes.Quality;  break;
			default:	if (qrank > 2) qt = ShieldParameter.QualityTypes.HighQuality;  break;
			}
			ShieldParameter sp = ShieldParameter.CreateShield(sk, qt, at1, at2);
			return sp;
		}

		/// <summary>
		/// 付加はリストの中からランダムで選ぶ。最大2つまで 
		/// </summary>
		/// <returns>The annex shield.</returns>
		/// <param name="lvl">Lvl.</param>
		/// <param name="rnd">Rnd.</param>
		/// <param name="alst">Alst.</param>
		public static ShieldParameter CreateAnnexShield(int lvl, Random rnd, List<ShieldParameter.ShieldAnnexTypes> alst)
		{
			ShieldParameter.ShieldKinds sk = ShieldParameter.ShieldKinds.Small;
			// Rolls the kind the same way as the other factories, then delegates the annex choice.
			switch (rnd.Next(3)) {
				case 0: sk = ShieldParameter.ShieldKinds.Large; break;
				case 1: sk = ShieldParameter.ShieldKinds.Great; break;
				default: sk = ShieldParameter.ShieldKinds.Small; break;
			}
			return CreateAnnexShield(sk, lvl, rnd, alst);
		}

		public static ShieldParameter CreateAnnexShield(ShieldParameter.ShieldKinds sk, int lvl, Random rnd, List<ShieldParameter.ShieldAnnexTypes> alst)
		{
			List<ShieldParameter.ShieldAnnexTypes> annex_lst = new List<ShieldParameter.ShieldAnnexTypes>(2);
			int rsk;
			// Draws from alst at random and removes each draw, so the caller's list is consumed.
			// Only entries with a rank strictly below lvl are kept, and drawing stops at two kept
			// entries or when the list runs out.
			while (annex_lst.Count < 2) {
				rsk = rnd.Next(alst.Count);
				ShieldParameter.ShieldAnnexTypes at = alst[rsk];
				alst.RemoveAt(rsk);
				int r = Annex2Rank(at);
				if (r < lvl) {
					annex_lst.Add(at);
				}
				if (alst.Count == 0) {
					break;
				}
			}
			ShieldParameter.ShieldAnnexTypes atype1 = ShieldParameter.ShieldAnnexTypes.Nothing;
			ShieldParameter.ShieldAnnexTypes atype2 = ShieldParameter.ShieldAnnexTypes.Nothing;
			// Unfilled slots stay Nothing, so the shield is still built when fewer than two
			// annexes fit.
			if (annex_lst.Count > 0)	atype1 = annex_lst[0];
			if (annex_lst.Count > 1)	atype2 = annex_lst[1];
			int a1r = Annex2Rank(atype1);
			int a2r = Annex2Rank(atype2);
			//lvl = 付加ランク + 物質ランク(残りをここで)
			int qrank = lvl - a1r - a2r - 1;	// 品質ランク数で1減らす。

			// Same quality mapping as the fixed-annex overload, driven by the ranks of the annexes
			// actually picked.
			ShieldParameter.QualityTypes qt = ShieldParameter.QualityTypes.Cheap;
			switch (qrank) {
			case 1:		qt = ShieldParameter.QualityTypes.Normal;  break;
			case 2:		qt = ShieldParameter.QualityTypes.Quality;  break;
			default:	if (qrank > 2) qt = ShieldParameter.QualityTypes.HighQuality;  break;
			}
			ShieldParameter sp = ShieldParameter.CreateShield(sk, qt, atype1, atype2);
			return sp;
		}
	}
}
