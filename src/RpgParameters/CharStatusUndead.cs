/*
 * Enemy character status whose conditions are rebuilt so that disease, fear, poison, sleep and
 * tiredness are unavailable and the undead condition is set, and which can never take critical
 * hits. UpdateConditionAvailable reapplies the same five blocks to the set that SetupCondition
 * built. A non-null AttackParams list replaces the attacks inherited from the base enemy.
 */
using System.Collections.Generic;

namespace RpgParameters {
	/**
	 * 生きている死体。必ずアンデッド。
	 */
    public class CharStatusUndead : CharStatusEnemy {

		public List<AttackParameter>	AttackParams	{ get; set; }

		public CharStatusUndead() {
			this.AttackParams = null;
		}

		/// <summary>
		/// Replaces any existing condition set with a new one. It has to run before
		/// UpdateConditionAvailable, which reads CharCondition without creating it.
		/// </summary>
		public override void SetupCondition() {
			CharCondition = new	CharConditions();
			CharCondition.Create();
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Tiredness).IsAvailable = false;
			// Only the undead condition is actively set here; the other five kinds are just made
			// unavailable.
			ConditionParameter cp = CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead);
			cp.SetCondition(this, 1, null, null);
		}

		public override void UpdateConditionAvailable() {
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Tiredness).IsAvailable = false;
		}

		public override List<AttackParameter> GetAttack(RpgLogger log = null) {
			// Null means no custom attacks, so the base enemy attacks are used instead; this is
			// also the state the constructor leaves.
			if (this.AttackParams == null) {
				return base.GetAttack(log);
			}
			return this.AttackParams;
		}

		public override bool IsCriticalImmunity() 
		{
			return true;
		}
		
	}
}
