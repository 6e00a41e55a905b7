/*
 * Runs the scene for a trap on a map square. Start first checks whether the party spots the trap.
 * If it does, a menu offers to disarm, go back or walk on. If it does not, a notice leads straight
 * into the trap's effect. A message window's Uid value records what Enter should do next.
 * damageTrap applies the effect round by round into a multi-line log window until DamageCount
 * rounds have run. The outcome is kept in trap_result, which is readable through TrapResult, along
 * with the map part, after the scene returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LanriNo;
using RpgParameters;
using DungeonMaps;
using SydaLio;

namespace RDrpg
{
	/// <summary>罠処理用</summary>
	public class SceneTrap : GfwSceneBase
	{
		/// <summary>罠の処理結果</summary>
		public enum TrapResults : int
		{
			/// <summary>
			/// Remove is set after a successful disarm, Return when the player backs off, and
			/// Through once the trap's effect has finished or for disease traps.
			/// </summary>
			Remove,
			Return,
			Through,
		}

		protected CharGroup ref_grp;
		protected MapPartTrap ref_mp;
		protected PlayerLocation ref_loc;
		/// <summary>
		/// Points at main_menu, msg_wnd or msgs_wnd, and InputKey and MouseSelect branch on which
		/// of them it is.
		/// </summary>
		protected SydaLio.WndBase curr_wnd;
		protected TrapResults trap_result = TrapResults.Return;

		protected WndTextSelect main_menu;
		protected WndTextCenter msg_wnd;
		/// <summary>
		/// Shows the logger's accumulated text. Its Uid is 1 when the effect has finished and 2
		/// when another round of damage is due.
		/// </summary>
		protected WndTextCenterMultiLine msgs_wnd;

		protected Random ref_rnd;
		protected RpgLogger rpg_logger;
		/// <summary>
		/// Counts the damage rounds applied so far. It picks the flavour line through loop_count %
		/// 3 and is compared with DamageCount to decide when to stop.
		/// </summary>
		protected int loop_count;

		public SceneTrap()
		{
		}

		public TrapResults TrapResult
		{
			get { return trap_result; }
		}

		public MapPartTrap RefMapPart
		{
			get { return ref_mp; }
		}

		public void Init( Graphics g, Random rnd, DrawSettings ds )
		{
			ref_rnd = rnd;
			main_menu = new WndTextSelect();
			main_menu.Title = "罠がある";
			main_menu.AddItem( "解除する" );
			main_menu.AddItem( "あきらめて戻る" );
			main_menu.AddItem( "解除せずに進む" );
			ds.GdiSet( main_menu );
			main_menu.WndRect = new Rectangle( new Point( 10, 10 ), new Size( 100, 30 ) );
			main_menu.RecalcLayout( g );

			msg_wnd = new WndTextCenter();
			ds.GdiSet( msg_wnd );
			msg_wnd.WndRect = new Rectangle( new Point( 100, 50 ), new Size( 100, 30 ) );


			msgs_wnd = new WndTextCenterMultiLine();
			ds.GdiSet( msgs_wnd );

			curr_wnd = main_menu;



		}

		public void UpdateDrawSettings( DrawSettings ds, Graphics g )
		{
			ds.GdiSet( main_menu );
			main_menu.RecalcLayout( g );

			ds.GdiSet( msg_wnd );

			ds.GdiSet( msgs_wnd );
		}

		/// <summary>罠のデータをセットする</summary>
		public void Start(CharGroup grp, MapPartTrap mp, PlayerLocation loc)
		{
			// A new logger and a zero round count are set for every trap, so rounds from an
			// earlier trap do not carry over.
			ref_grp = grp;
			ref_mp  = mp;
			ref_loc = loc;
			rpg_logger = new RpgLogger();
			rpg_logger.IsDetails = false;
			loop_count = 0;


			// A square with a FloorUid goes through specialEvent first. If that returns false,
			// Start stops here and neither search check nor window change happens.
			if( ! string.IsNullOrEmpty( mp.FloorUid ) )
			{
				if( ! specialEvent( ref_mp ) )
				{
					return;
				}
			}


			// When the party spots the trap, the menu appears with nothing highlighted. Otherwise
			// the Uid 1 notice is shown, and Enter on it sets the trap off.
			if( searchTrap( ref_mp.FindDifficulty ) )
			{
				curr_wnd = main_menu;
				main_menu.SelectIndex = -1;
			}
			else
			{
				msg_wnd.MsgStr = "罠";
				msg_wnd.Uid = 1;
				curr_wnd = msg_wnd;
			}
		}

		public override void Draw( Graphics g)
		{
			if( curr_wnd == null )
			{
				return;
			}

			curr_wnd.Draw( g, true );
		}

		public override bool DisplayResize( Size s )
		{
			main_menu.MoveCenter( s );
			return true;
		}

		public override bool InputKey( Keys k )
		{
			if( curr_wnd == null )
			{
				return false;
			}
			if( curr_wnd == main_menu )
			{
				switch( k )
				{
				case Keys.Left: break;
				case Keys.Right: break;
				case Keys.Up: main_menu.SelectPrev(); return true;
				case Keys.Down: main_menu.SelectNext(); return true;
				case Keys.Enter:
					MainMenuSelect( main_menu.SelectIndex );
					return true;
				}
			}
			else if( curr_wnd == msg_wnd )
			{
				// The msg_wnd Uid selects what Enter does. 1 means an unspotted trap, so its
				// effect is applied. 2 means a disarm succeeded, so the scene is left. 3 means a
				// disarm failed, so the menu comes back. Any key returns true here even when it is
				// not Enter.
				switch( msg_wnd.Uid )
				{
				case 1:
					if( k == Keys.Enter )
					{
						damageTrap();
					}
					return true;
				case 2:
					if( k == Keys.Enter )
					{
						SceneBackFunc();
					}
					return true;
				case 3:
					if( k == Keys.Enter )
					{
						curr_wnd = main_menu;
						main_menu.SelectIndex = -1;
					}
					return true;
				}
			}
			else if( curr_wnd == msgs_wnd )
			{
				// Uid 1 ends the trap with Through. Uid 2 runs the next damage round, which
				// appends to the same logger.
				if( k == Keys.Enter )
				{
					switch( msgs_wnd.Uid )
					{
					case 1:
						trap_result = TrapResults.Through;
						SceneBackFunc();
						return true;
					case 2:
						damageTrap();
						return true;
					}
				}
			}

			return false;
		}

		public override bool MouseMove( Point pt )
		{
			if( curr_wnd == null )
			{
				return false;
			}
			if( curr_wnd is WndTextSelect )
			{
				SydaLio.WndTextSelect ws = (WndTextSelect)curr_wnd;
				int idx = ws.PickUpItem( pt );
				if( idx < 0 )
				{
					return false;
				}
				if( idx != ws.SelectIndex )
				{
					ws.SelectIndex = idx;
					return true;
				}
				return false;
			}
			return false;
		}

		public override bool MouseSelect( Point pt )
		{
			if( curr_wnd == null )
			{
				return false;
			}
			if( curr_wnd is WndTextSelect )
			{
				SydaLio.WndTextSelect ws = (WndTextSelect)curr_wnd;
				int idx = ws.PickUpItem( pt );
				if( idx < 0 )
				{
					return false;
				}
				ws.SelectIndex = idx;
				// A click is turned into Enter so the mouse follows the keyboard's rules for each
				// window.
				InputKey( Keys.Enter );
				return true;
			}
			else if( curr_wnd == msg_wnd )
			{
				if( msg_wnd.PickUp( pt ) == SydaLio.WndBase.HitResult.Window )
				{
					return InputKey( Keys.Enter );
				}
			}
			else if( curr_wnd == msgs_wnd )
			{
				if( msgs_wnd.PickUp( pt ) == SydaLio.WndBase.HitResult.Window )
				{
					return InputKey( Keys.Enter );
				}
			}
			return false;
		}


		/// <summary>
		/// Choosing "walk on without disarming" (index 2) applies the trap's effect at once, with
		/// no search or skill roll.
		/// </summary>
		protected void MainMenuSelect( int idx )
		{
			switch( idx )
			{
			case 0:
				// Disarming compares the party's release skill with RemoveDifficulty, using the
				// same greater-or-equal rule as clearTrap.
				if( clearTrap( ref_mp.RemoveDifficulty ) )
				{
					msg_wnd.MsgStr = "解除しました";
					trap_result = TrapResults.Remove;
					msg_wnd.Uid = 2;
					curr_wnd = msg_wnd;
				}
				else
				{
					msg_wnd.MsgStr = "解除できません";
					msg_wnd.Uid = 3;
					curr_wnd = msg_wnd;
				}
				break;
			case 1:
				trap_result = TrapResults.Return;
				SceneBackFunc();
				break;
			case 2:
				damageTrap();
				break;
			}
		}


		/// <summary>特殊な罠の対処</summary>
		private bool specialEvent( MapPart mp )
		{
			// Only resist_fire is handled, and it just resets the round counter. Any other
			// FloorUid shows a message box and returns false.
			if( mp.FloorUid == "resist_fire" )
			{
				loop_count = 0;
				return true;
			}
			MessageBox.Show( "rpgEventTrap 未実装 uid = " + mp.FloorUid );
			return false;
		}


		private bool searchTrap(int dc)
		{
			// Succeeds when the party's sense value is at least dc, so a tie counts as spotting
			// the trap.
			int x = ref_grp.GetSense();
			if( x >= dc )
			{
				return true;
			}
			return false;
		}

		private bool clearTrap(int dc)
		{
			int x = ref_grp.GetTSkillRelease();
			if( x >= dc )
			{
				return true;
			}
			return false;
		}



		/// <summary>罠の効果を実施</summary>
		private void damageTrap()
		{
			// A square with a FloorUid uses specialDamageTrap in place of the switch below. The
			// switch runs only when that method returns true, which happens when the FloorUid is
			// not resist_fire.
			if( ! string.IsNullOrEmpty( ref_mp.FloorUid ) )
			{
				if( ! specialDamageTrap() )
				{
					return;
				}
			}


			switch( ref_mp.TrapData )
			{
			// A dummy trap is marked IsCleared on the map part itself, and then it ends like any
			// other finished trap.
			case MapPartTrap.TrapKinds.Nothing:
				// ダミーの罠
				ref_mp.IsCleared = true;
				rpg_logger.AddLine( "罠はダミーだった" );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				msgs_wnd.Uid = 1;
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.DeathTrap:
				// 即死
				rpg_logger.AddLine( "罠により全滅した" );
				// Every member, including ones already dead, is set to zero hit points and the
				// dead condition.
				foreach( CharStatus ch in ref_grp.Members)
				{
					ch.HitPoint = 0;
					ch.CharCondition.SetConditionDead(ch);
				}
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				msgs_wnd.Uid = 1;
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.PhysicalDamage:
				// 岩降ってきた
				if( ( loop_count % 3 ) == 0 )
				{
					// The flavour line cycles with the round number: round 0 gets the first
					// wording, rounds 1 and 2 the follow-up wordings, and round 3 starts again
					// with the first.
					rpg_logger.AddLine( "落石" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して石が落ちてくる" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに石が落ちてくる" );
				}
				ref_grp.AllPhysicalDamage( ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				// With DamageCount 3, rounds one and two leave loop_count at 1 and 2 and set Uid
				// 2. Round three reaches 3 and sets Uid 1. A DamageCount of 0 or 1 gives a single
				// round.
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.PhysicalDamageDefendable:
				// 矢が飛んで来る
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "矢が飛んできた" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して矢が飛んできた" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに矢が飛んできた" );
				}
				// Unlike the plain physical case, DefenseDifficulty is passed along to the group
				// damage call.
				ref_grp.AllPhysicalDamageDef( ref_mp.DefenseDifficulty, ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.FireDamage:
				// 炎に包まれる
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "炎に包まれた" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して炎に包まれた" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに炎に包まれた" );
				}
				ref_grp.AllFireDamage( ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.FireDamageEvadable:
				// 火がワーっと出てくる
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "火が噴出した" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して火が噴出した" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに火が噴出した" );
				}
				// This call also passes DefenseDifficulty, in the same way as the other evadable
				// and defendable kinds.
				ref_grp.AllFireDamageEva( ref_mp.DefenseDifficulty, ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.ColdDamage:
				// 冷気に包まれる
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "冷気に包まれた" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して冷気に包まれた" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに冷気に包まれた" );
				}
				ref_grp.AllColdDamage( ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.ColdDamageEvadable:
				// 冷気がワーっと出てくる
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "冷気が噴出した" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して冷気が噴出した" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに冷気が噴出した" );
				}
				ref_grp.AllColdDamageEva( ref_mp.DefenseDifficulty, ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.Poison:
				if( ( loop_count % 3 ) == 0 )
				{
					rpg_logger.AddLine( "毒が噴出した" );
				}
				else if( ( loop_count % 3 ) == 1 )
				{
					rpg_logger.AddLine( "連続して毒が噴出した" );
				}
				else if( ( loop_count % 3 ) == 2 )
				{
					rpg_logger.AddLine( "さらに毒が噴出した" );
				}
				foreach( CharStatus ch in ref_grp.Members)
				{
					if( ! ch.IsConditionDead )
					{
						// The roll adds 1 to 100 to Vitality. For example, with Vitality 20
						// against DefenseDifficulty 80, rolls of 1 to 59 give totals below 80 and
						// poison the character. A line is logged only when SetPoison returns true.
						int vital = ch.Vitality + ref_rnd.Next( 100 ) + 1;
						if( vital < ref_mp.DefenseDifficulty )
						{
							if( ConditionParamPoison.SetPoison(ch, ref_mp.DefenseDifficulty) )
							{
								rpg_logger.AddLine( ch.CharName + "は毒を受けた" );
							}
						}
					}
				}
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				if( loop_count >= ref_mp.DamageCount )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.Curse:
				// A curse is a single round: every living member is cursed and the trap ends with
				// Uid 1.
				foreach( CharStatus ch in ref_grp.Members)
				{
					if( ! ch.IsConditionDead )
					{
						ConditionParamCurse.SetCurse( ch );
						rpg_logger.AddLine( ch.CharName + "は呪いを受けた" );
					}
				}
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				msgs_wnd.Uid = 1;
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.Pit:
				rpg_logger.AddLine( "落とし穴" );
				ref_grp.AllPhysicalDamage( ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				rpg_logger.AddLine( "下の階に落ちた" );
				// The party takes physical damage first, then the location's floor index drops by
				// one. The caller sees the new PosZ through the shared PlayerLocation.
				ref_loc.PosZ -= 1;
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				msgs_wnd.Uid = 1;
				curr_wnd = msgs_wnd;
				break;
			case MapPartTrap.TrapKinds.Disease:
				// A disease trap ends the scene at once with Through, with no log window shown.
				trap_result = TrapResults.Through;
				SceneBackFunc();
				break;

			default:
				MessageBox.Show( "罠の種類が未実装" );
				break;
			}
		}



		/// <summary>特殊な罠ダメージの対処</summary>
		private bool specialDamageTrap()
		{
			// Each call deals one round of fire damage and returns false, so the normal switch in
			// damageTrap is skipped.
			if( ref_mp.FloorUid == "resist_fire" )
			{
				rpg_logger.AddLine( "炎に包まれた" );
				ref_grp.AllFireDamage( ref_mp.Damage, ref_mp.DamageRnd, ref_rnd, rpg_logger );
				msgs_wnd.SetMsg( rpg_logger.OutputString() );
				loop_count++;
				// loop_count starts at 0 from specialEvent, so Uid 1 first appears on the eleventh
				// round, when the count reaches 11. Rounds one to ten set Uid 2 and continue.
				if( loop_count > 10 )
				{
					msgs_wnd.Uid = 1;
				}
				else
				{
					msgs_wnd.Uid = 2;
				}
				curr_wnd = msgs_wnd;
				return false;
			}
			return true;
		}



	}
}
