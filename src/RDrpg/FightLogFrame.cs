/*
 * Shows a fight made of several enemy groups one step at a time. Init prepares the fights and
 * returns how many there are, and each NextFight call puts the next piece of text into this
 * multi-line window.
 */
using RpgParameters;
using SydaLio;

namespace RDrpg
{
	/// <summary>戦闘処理用(複数グループと戦闘する時に使う）</summary>
	public class FightLogFrame : SydaLio.WndTextCenterMultiLine
	{
		protected RpgParameters.FightTask ref_ft;

		protected int fight_num;
		protected int fight_no;


		public FightLogFrame()
		{
		}

		public int Init(RpgParameters.FightTask ft)
		{
			ref_ft = ft;
			fight_num = ref_ft.PrepareFight();
			fight_no = 0;
			return fight_num;
		}

		public bool NextFight()
		{
			if( fight_num <= fight_no )
			{
				return false;
			}

			// Text still waiting in the fight logger is shown first and fight_no does not move, so
			// one fight can take several NextFight calls before the next fight starts.
			string log1 = ref_ft.RefLogger.OutputString();
			if( ! string.IsNullOrEmpty( log1 ) )
			{
				SetMsg( log1 );
				return true;
			}

			string log2 = ref_ft.FightOne( fight_no );
			SetMsg( log2 );

			fight_no++;
			return true;
		}
	}
}
