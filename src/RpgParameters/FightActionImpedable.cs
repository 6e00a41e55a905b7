/*
 * Action base whose impeded flag is cleared on every setup and update, so an impediment set during
 * combat lasts only until the next UpdateAction.
 */
namespace RpgParameters {
    public class FightActionImpedable : FightAction {
		protected bool		is_impeded;

		public FightActionImpedable(CharStatus cs) : base(cs) {

		}

		public bool IsImpeded {
			set { is_impeded = value; }
			get { return is_impeded; }
		}

		public override void SetupAction(CharGroup mg, CharGroup eg) {
			base.SetupAction (mg, eg);
			this.is_impeded = false;
		}

		public override void UpdateAction() {
			base.UpdateAction ();
			this.is_impeded = false;
		}
	}
}
