/*
 * Tracks one stat-lowering condition for one of eight status kinds (strength through luck),
 * storing whether it is active and how large the drop is. SetCondition applies damage and keeps
 * only the largest amount received. UpdateCondition leaves that amount untouched each turn, so
 * only ResetCondition clears it. The static SetDamage*, ResetDamage* and GetDamage* helpers look
 * up the instance for their kind in a character's condition list, cast it to this class and
 * forward to the instance members, so each of those kinds must be stored there as this type.
 * ConditionName and CDetails map the same eight kinds to display text.
 */
using System;

namespace RpgParameters
{
	/// <summary>
	/// ステータスダメージ
	/// </summary>
	public class ConditionParamStatusDamage : ConditionParameter
	{
		//いずれかのステータス値が下がっている 魔法、薬など回復方法あり

		protected bool is_enable = false;	//このコンディションは発動されたか
		/// <summary>
		/// Holds the largest damage applied since the last reset; it only grows in SetCondition and
		/// goes back to 0 in ResetCondition.
		/// </summary>
		protected int dmg_value = 0;		//このコンディションではどれだけのダメージを受けているか

		protected ConditionKinds cond_kind = ConditionKinds.StatusDamageStrength;

		/// <summary>
		/// Any ConditionKinds value is accepted here; a kind outside the eight status-damage kinds
		/// gets the placeholder text from ConditionName and CDetails.
		/// </summary>
		public ConditionParamStatusDamage( ConditionKinds ck ){
			cond_kind = ck;
		}

		public override ConditionKinds ConditionKind{get{return cond_kind;}}

		public override string ConditionName{
			get{
				switch ( cond_kind ) {
					case ConditionKinds.StatusDamageStrength	:return "力強さ弱体化";
					case ConditionKinds.StatusDamageAgility		:return "敏捷さ弱体化";
					case ConditionKinds.StatusDamageDexterity	:return "器用さ弱体化";
					case ConditionKinds.StatusDamageVitality	:return "生命力弱体化";
					case ConditionKinds.StatusDamageIntelligence:return "知能弱体化";
					case ConditionKinds.StatusDamageSpiritual	:return "精神力弱体化";
					case ConditionKinds.StatusDamageCharisma	:return "魅力弱体化";
					case ConditionKinds.StatusDamageLuck		:return "運弱体化";
				}
				// Reached for any kind not listed above, so an unexpected kind gets a placeholder
				// name instead of an exception.
				return "未実装";
			}
		}
		
		public override bool IsEnableCondition{get{ return is_enable; }}
		
		/// <summary>ダメージ値</summary>
		public int DamageValue{get{return dmg_value;}}

		/// <summary>
		/// Returns false with no change when the condition is unavailable or the character is
		/// undead, and true otherwise, even when the stored damage did not change.
		/// </summary>
		public override bool SetCondition( CharStatus cs, int n, Random rnd, RpgLogger log = null )
		{
			// Both refusals write the same log line, so the log alone does not show which check
			// rejected the damage.
			if ( !IsAvailable ){
				if ( log != null ) log.AddLine( cs.CharName + "にステータスダメージは無効" );
				return false;
			}
			if ( ConditionParamUndead.IsUndead( cs ) ){
				if ( log != null ) log.AddLine( cs.CharName + "にステータスダメージは無効" );
				return false;
			}
			// Only a positive amount activates the condition; 0 or a negative n leaves is_enable
			// as it was.
			if ( n > 0 ){
				is_enable = true;
			}
			//ダメージを受ける
			if ( n > dmg_value ){
				dmg_value = n;
				if ( log != null ) log.AddLine( cs.CharName + "はステータスダメージを受けた" );
			}
			return true;
		}

		/// <summary>
		/// Returns true every turn without touching the fields, so the damage lasts until
		/// ResetCondition runs.
		/// </summary>
		public override bool UpdateCondition( CharStatus cs, Random rnd, RpgLogger log = null )
		{
			//たーん経過でステータスは回復しない
			return true;
		}
		
		/// <summary>
		/// Clears both fields together, so the GetDamage* helpers return 0 afterward.
		/// </summary>
		public override void ResetCondition( CharStatus cs ){
			is_enable = false;
			dmg_value = 0;
		}
	
		#region ICloneable メンバ

		/// <summary>
		/// The kind goes through the constructor, then availability, activity and damage are copied
		/// so the copy starts in the same state.
		/// </summary>
		public override object Clone()
		{
			ConditionParamStatusDamage c = new ConditionParamStatusDamage( cond_kind );
			c.is_available	= this.is_available;
			c.is_enable		= this.is_enable;
			c.dmg_value		= this.dmg_value;
			return c;
		}
	
		#endregion


		//---------------------------------------------------------------------

		public static bool SetDamageStr( CharStatus cs, int dmg, RpgLogger log = null ){
			// Each SetDamage* helper casts the condition stored for its kind to this class, so any
			// other type stored for that kind throws InvalidCastException; the result is whatever
			// SetCondition returns.
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageStrength );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageAgi( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageAgility );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageDex( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageDexterity );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageVit( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageVitality );
			// Vitality damage adds a second step, which runs only when SetCondition accepted the
			// damage.
			if ( !cp.SetCondition( cs, dmg, null, log ))return false;
			// Current hit points are lowered to MaxHitPoint when they exceed it; for example,
			// HitPoint 40 with MaxHitPoint 30 becomes 30, and lower values are left alone.
			if( cs.MaxHitPoint < cs.HitPoint ) cs.HitPoint = cs.MaxHitPoint;
			return true;
		}
		public static bool SetDamageInt( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageIntelligence );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageSpr( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageSpiritual );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageChr( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageCharisma );
			return cp.SetCondition( cs, dmg, null, log );
		}
		public static bool SetDamageLuck( CharStatus cs, int dmg, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageLuck );
			return cp.SetCondition( cs, dmg, null, log );
		}

		//---

		public static bool ResetDamageStr( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageStrength );
			// The activity flag is read before the reset, so the return value says whether there
			// was damage to cure; the reset runs either way.
			bool ret = cp.IsEnableCondition;
			// The recovery line is logged only when damage was active, so curing an undamaged
			// character adds nothing to the log.
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageAgi( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageAgility );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageDex( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageDexterity );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageVit( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageVitality );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageInt( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageIntelligence );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageSpr( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageSpiritual );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageChr( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageCharisma );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}
		public static bool ResetDamageLuck( CharStatus cs, RpgLogger log = null ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cs.CharCondition.GetCondition( ConditionKinds.StatusDamageLuck );
			bool ret = cp.IsEnableCondition;
			if ( log != null ){ if( ret )log.AddLine( cs.CharName + "はステータスダメージを回復した" ); }
			cp.ResetCondition( cs );
			return ret;
		}

		//---

		public static int GetDamageStr( CharStatus cs ){return GetDamageStr( cs.CharCondition );}
		/// <summary>
		/// Each CharStatus overload above only forwards its CharCondition to the overload that does
		/// the lookup.
		/// </summary>
		public static int GetDamageStr( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageStrength );
			// An inactive condition reports 0 whatever value is stored, so the result is 0
			// whenever no damage is active.
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageAgi( CharStatus cs ){return GetDamageAgi( cs.CharCondition );}
		public static int GetDamageAgi( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageAgility );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageDex( CharStatus cs ){return GetDamageDex( cs.CharCondition );}
		public static int GetDamageDex( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageDexterity );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageVit( CharStatus cs ){return GetDamageVit( cs.CharCondition );}
		public static int GetDamageVit( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageVitality );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageInt( CharStatus cs ){return GetDamageInt( cs.CharCondition );}
		public static int GetDamageInt( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageIntelligence );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageSpr( CharStatus cs ){return GetDamageSpr( cs.CharCondition );}
		public static int GetDamageSpr( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageSpiritual );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageChr( CharStatus cs ){return GetDamageChr( cs.CharCondition );}
		public static int GetDamageChr( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageCharisma );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}
		public static int GetDamageLuck( CharStatus cs ){return GetDamageLuck( cs.CharCondition );}
		public static int GetDamageLuck( CharConditions cc ){
			ConditionParamStatusDamage cp = (ConditionParamStatusDamage)cc.GetCondition( ConditionKinds.StatusDamageLuck );
			if( cp.IsEnableCondition ) return cp.DamageValue;
			return 0;
		}

		//---

		public static string CDetails( ConditionKinds ck )
		{
			// Each kind gets a two-line description split by a newline; kinds outside the eight
			// get the same placeholder as ConditionName.
			switch ( ck ) {
				case ConditionKinds.StatusDamageStrength	: return "ステータス力強さが低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageAgility		: return "ステータス敏捷さが低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageDexterity	: return "ステータス器用さが低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageVitality	: return "ステータス生命力が低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageIntelligence: return "ステータス知能が低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageSpiritual	: return "ステータス精神力が低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageCharisma	: return "ステータス魅力が低下している\n魔法や薬で治すことが可能。";
				case ConditionKinds.StatusDamageLuck		: return "ステータス運が低下している\n魔法や薬で治すことが可能。";
			}
			return "未実装";
		}
	}
}
