/*
 * Lets a character step to the front of its own group, unless the enemy controls it.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	/*
	 * 前に移動
	 */
	public class FightActionMoveForward:FightAction
	{
		public FightActionMoveForward(CharStatus cs):base(cs){}

		public override string ActionName
		{
			get{ return "前に移動"; }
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
			// Removing and then inserting at index 0 moves the member to the front without
			// duplicating it.
			ref_my_grp.Members.Remove(ref_cs);
			ref_my_grp.Members.Insert(0,ref_cs);
			log.AddLine(ref_cs.CharName + "は前へ移動した");
		}
	}
}
