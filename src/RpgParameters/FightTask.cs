/*
 * Runs a fight between the party and an enemy group. Init must come first: it stores both groups,
 * the shared Random and the logger, and prepares each side's actions. Each turn, characters able
 * to act are ranked by order priority plus a 0–99 roll. They then act highest first, either all at
 * once through DoFight or one by one through PrepareFight and FightOne. UpdateTurn then advances
 * conditions and re-plans actions, and separate checks decide surprise, passing by unnoticed,
 * escape, win and loss.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	public class FightTask
	{
		public const int HitAlwaysRollValue = 96;
		public const int OutAlwaysRollValue = 5;

		protected Random ref_gm_rnd;
		protected CharGroup ref_my_grp;
		protected CharGroup ref_enemy_grp;
		protected RpgLogger ref_logger;

		/// <summary>
		/// Number shown in the next turn header; DoFight logs it and then adds 1.
		/// </summary>
		protected int turn_no = 1;

		/// <summary>
		/// Reverses integer order so the SortedList yields the highest key first.
		/// </summary>
		private class AglComp : IComparer<int>
		{
			public int Compare(int x, int y)
			{
				return (y - x);
			}

		}
		/// <summary>
		/// Keyed by priority plus roll; keys must be unique, so a character whose sum collides
		/// re-rolls.
		/// </summary>
		protected SortedList<int, CharStatus> act_char_lst = new SortedList<int, CharStatus>(26, new AglComp());



		public FightTask()
		{
		}


		public Random RefRandom
		{
			get { return ref_gm_rnd; }
			set { ref_gm_rnd = value; }
		}

		public int TurnNo
		{
			get { return this.turn_no; }
		}

		public CharGroup RefMyGroup
		{
			get { return this.ref_my_grp; }
		}

		public CharGroup RefEnemyGroup
		{
			get { return this.ref_enemy_grp; }
		}

		public RpgLogger RefLogger
		{
			get { return this.ref_logger; }
		}


		/// <summary>
		/// 戦闘初期化
		/// </summary>
		public void Init(CharGroup my, CharGroup enemy, Random rnd, RpgLogger log)
		{
			this.turn_no = 1;
			this.ref_my_grp = my;
			this.ref_my_grp.UpdateOrder();
			this.ref_enemy_grp = enemy;
			this.ref_gm_rnd = rnd;
			this.ref_logger = log;

			this.ref_my_grp.InitAction(this.ref_enemy_grp);
			this.ref_enemy_grp.InitAction(this.ref_my_grp);
			this.ref_enemy_grp.UpdateEnemyAction(this.ref_my_grp, this.ref_gm_rnd);
		}

		public enum Preemptives { Nothing, Our, Enemy };

		/// <summary>
		/// 先制か決める
		/// </summary>
		public FightTask.Preemptives JudgePreemptive()
		{
			int my_sense = this.ref_my_grp.GetSense();
			int my_hide = this.ref_my_grp.GetHide();
			int ene_sense = this.ref_enemy_grp.GetSense();
			int ene_hide = this.ref_enemy_grp.GetHide();

			// 能力値修正
			my_sense += 50;
			// Each side detects the other when its sense + 50 reaches the other's hide + 1–100.
			// E.g. sense 30 gives 80, so an enemy with hide 20 is seen when its roll is 60 or
			// less.
			my_hide += this.RefRandom.Next(100) + 1;
			ene_sense += 50;
			ene_hide += this.RefRandom.Next(100) + 1;

			bool my_check = (my_sense >= ene_hide);
			bool ene_check = (ene_sense >= my_hide);
			// Only one-sided detection gives a first strike; when both sides or neither side see
			// the other, the result is Nothing.
			if (my_check && !ene_check)
			{
				return FightTask.Preemptives.Our; // 味方の先制
			}
			else
			{
				if (!my_check)
				{
					if (ene_check)
					{
						return FightTask.Preemptives.Enemy; // 敵の先制
					}
				}
			}
			return FightTask.Preemptives.Nothing; // どちらでもない
		}


		/// <summary>
		/// 素通りか決める
		/// </summary>
		public bool JudgeThruEnemy()
		{
			int ene_sense = this.ref_enemy_grp.GetSense() + 50; // 能力値修正
			foreach (CharStatus cs in this.ref_my_grp.Members)
			{
				int my_hide = cs.GetHide();
				my_hide += this.RefRandom.Next(100) + 1;
				// One member whose hide + roll falls below the enemy's sense + 50 gets the party
				// noticed; true needs every member to reach it, and an empty party gives true.
				if (ene_sense > my_hide)
				{
					return false;
				}
			}
			return true;
		}


		public string DoFight()
		{
			// Either side already wiped out ends the call here with only a message in the log
			// output.
			if (this.ref_my_grp.IsAllDead())
			{
				this.ref_logger.AddLine("全滅している");
				return this.ref_logger.OutputString();
			}
			if (this.ref_enemy_grp.IsAllDead())
			{
				this.ref_logger.AddLine("敵は全滅している");
				return this.ref_logger.OutputString();
			}

			this.ref_logger.AddLine("--- ターン " + this.turn_no.ToString() + " ---");
			this.turn_no += 1;

			// 行動するキャラリストを作る
			this.act_char_lst.Clear();
			foreach (CharStatus cs in this.ref_my_grp.Members)
			{
				if (!cs.IsConditionEnable) { continue; }
				int id;
				// Each retry fetches the priority again and adds a fresh roll until the sum is
				// free in the list.
				do
				{
					id = cs.GetFightOrderPriority(this.ref_logger);
					int rnd = this.GetAttackSeqRandom();
					this.ref_logger.AddLineDetails(cs.CharName + "(優先度 = " + id.ToString() + ") (rnd = " + rnd.ToString() + ")");
					id += rnd;
				} while (this.act_char_lst.ContainsKey(id));
				this.act_char_lst.Add(id, cs);
			}
			foreach (CharStatus cs in this.ref_enemy_grp.Members)
			{
				if (!cs.IsConditionEnable) { continue; }
				int id;
				do
				{
					id = cs.GetFightOrderPriority(this.ref_logger);
					int rnd = this.GetAttackSeqRandom();
					this.ref_logger.AddLineDetails(cs.CharName + "(優先度 = " + id.ToString() + ") (rnd = " + rnd.ToString() + ")");
					id += rnd;
				} while (this.act_char_lst.ContainsKey(id));
				this.act_char_lst.Add(id, cs);
			}

			// 行動を処理

			foreach (KeyValuePair<int, CharStatus> p in this.act_char_lst)
			{
				this.ref_logger.Add("* ");
				this.ref_logger.Add(p.Value.CharName);
				this.ref_logger.Add(" の行動 ");
				this.ref_logger.AddDetails("(Agl = " + p.Key.ToString() + ")");
				// Status is checked again here because earlier actors in this turn may have killed
				// or disabled this character.
				if (p.Value.IsConditionDead)
				{
					this.ref_logger.AddLine(" 死んでいる");
					continue;
				}
				if (!p.Value.IsConditionEnable)
				{
					this.ref_logger.AddLine(" 行動できない");
					continue;
				}
				p.Value.FightActions.FightExecute(this.ref_logger, this.ref_gm_rnd);
			}

			return this.ref_logger.OutputString();
		}


		// 委譲毎の戦闘前準備
		public int PrepareFight()
		{
			// 行動するキャラリストを作る
			this.act_char_lst.Clear();
			foreach (CharStatus cs in this.ref_my_grp.Members)
			{
				if (!cs.IsConditionEnable) { continue; }
				int id;
				do
				{
					id = cs.GetFightOrderPriority(this.ref_logger);
					int rnd = this.GetAttackSeqRandom();
					this.ref_logger.AddLineDetails(cs.CharName + "(優先度 = " + id.ToString() + ") (rnd = " + rnd.ToString() + ")");
					id += rnd;
				} while (this.act_char_lst.ContainsKey(id));
				this.act_char_lst.Add(id, cs);
			}
			foreach (CharStatus cs in this.ref_enemy_grp.Members)
			{
				if (!cs.IsConditionEnable) { continue; }
				int id;
				do
				{
					id = cs.GetFightOrderPriority(this.ref_logger);
					int rnd = this.GetAttackSeqRandom();
					this.ref_logger.AddLineDetails(cs.CharName + "(優先度 = " + id.ToString() + ") (rnd = " + rnd.ToString() + ")");
					id += rnd;
				} while (this.act_char_lst.ContainsKey(id));
				this.act_char_lst.Add(id, cs);
			}

			// The count bounds n for FightOne, which takes positions 0 to count-1 in acting order.
			return this.act_char_lst.Count;
		}

		// 委譲毎の戦闘
		public string FightOne(int n)
		{
			// 処理委譲を決める
			CharStatus cs = this.act_char_lst.Values[n];

			// Unlike DoFight, the Agility shown here is the character's own value, not the ranking
			// key.
			this.ref_logger.Add(cs.CharName);
			this.ref_logger.AddLine(" の行動");
			this.ref_logger.AddDetails("(Agl = " + cs.Agility.ToString() + ")");

			if (cs.IsConditionDead)
			{
				this.ref_logger.AddLine(" 死んでいる");
			}
			else if (!cs.IsConditionEnable)
			{
				this.ref_logger.AddLine(" 行動できない");
			}
			else
			{
				cs.FightActions.FightExecute(this.ref_logger, this.ref_gm_rnd);
			}

			return this.ref_logger.OutputString();
		}


		protected int GetAttackSeqRandom()
		{
			// Roll in 0–99 that is added to a character's order priority.
			return this.ref_gm_rnd.Next(100);
		}


		public void UpdateTurn()
		{
			// Conditions tick first, so the order and the next actions are planned from the
			// updated state.
			this.ref_my_grp.UpdateTurn(this.ref_gm_rnd, this.ref_logger);
			this.ref_enemy_grp.UpdateTurn(this.ref_gm_rnd, this.ref_logger);

			this.ref_my_grp.UpdateOrder();
			this.ref_enemy_grp.UpdateOrder();
			this.ref_my_grp.UpdateAction(this.ref_enemy_grp);
			this.ref_enemy_grp.UpdateEnemyAction(this.ref_my_grp, this.ref_gm_rnd);
		}


		public bool JudgeRunaway()
		{
			int my_ef = this.ref_my_grp.GetSkillEscape();
			int ene_ef = this.ref_enemy_grp.GetSkillEscape();
			my_ef += this.ref_gm_rnd.Next(100) + 1;
			ene_ef += 50;
			// Escape succeeds when party skill + 1–100 beats enemy skill + 50; e.g. 20 against 30
			// needs a roll of 61 or more, 40 chances in 100.
			if (my_ef > ene_ef)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		public bool JudgeWin()
		{
			// A win needs a wiped-out enemy and at least one survivor, so a mutual wipe-out counts
			// only as a loss.
			if (this.ref_enemy_grp.IsAllDead() && !this.ref_my_grp.IsAllDead())
			{
				return true;
			}
			return false;
		}

		public bool JudgeLose()
		{
			if (this.ref_my_grp.IsAllDead())
			{
				return true;
			}
			return false;
		}

		public enum FightResults { Won, Lost, Escape, Thru };

	}


}
