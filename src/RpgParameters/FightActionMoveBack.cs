/*
 * A battle action that moves the acting character to the end of its group's member list and logs
 * the move. It can't be chosen while IsEnemyControl reports true.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	/*
	 * 後ろに移動
	 */
	public class FightActionMoveBack:FightAction
	{
		public FightActionMoveBack(CharStatus cs):base(cs){}

		public override string ActionName
		{
			get{ return "後ろに移動"; }
		}

		public override bool IsActionSelectable
		{
			get{
				if(base.IsActionSelectable == false){ return false; }
				if(ref_cs.CharCondition.IsEnemyControl() == true){ return false; }
				return true;
			}
		}

		public override void Execute(RpgLogger log,Random rnd)
		{
			// Removing and then re-adding the character puts it last in the list.
			ref_my_grp.Members.Remove(ref_cs);
			ref_my_grp.Members.Add(ref_cs);
			log.AddLine(ref_cs.CharName + "は後ろへ移動した");
		}
	}
}
