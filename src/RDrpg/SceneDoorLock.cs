/*
 * Runs the scene for a locked door. The player chooses to unlock or give up, and the chosen
 * outcome is shown in a message window. Init builds the two windows once, and Start points the
 * scene at a party and a map border. curr_wnd decides which window draws and receives input. Mouse
 * input is turned into the same keyboard path. A door with no Uid opens on a party skill check. A
 * door with a Uid opens only if the party holds the matching quest key, and opening writes
 * UnlockedDoor back into the shared MapBorder.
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
	/// <summary>鍵の掛かった扉の処理用</summary>
	public class SceneDoorLock : GfwSceneBase
	{
		protected CharGroup ref_grp;
		protected MapBorder ref_mb;
		/// <summary>
		/// Holds either main_menu or msg_wnd, and InputKey branches on which one it is.
		/// </summary>
		protected SydaLio.WndBase curr_wnd;

		protected WndTextSelect main_menu;
		protected WndTextCenter msg_wnd;

		protected Random ref_rnd;

		public SceneDoorLock()
		{
		}

		/// <summary>
		/// Must run before Start, because Start and InputKey use main_menu and msg_wnd without
		/// checking for null.
		/// </summary>
		public void Init( Graphics g, Random rnd, DrawSettings ds )
		{
			ref_rnd = rnd;
			main_menu = new WndTextSelect();
			main_menu.Title = "鍵が掛かっている";
			main_menu.AddItem( "解除する" );
			main_menu.AddItem( "あきらめる" );
			ds.GdiSet( main_menu );
			main_menu.WndRect = new Rectangle( new Point( 10, 10 ), new Size( 100, 30 ) );
			main_menu.RecalcLayout( g );


			msg_wnd = new WndTextCenter();
			ds.GdiSet( msg_wnd );
			msg_wnd.WndRect = new Rectangle( new Point( 100, 50 ), new Size( 100, 30 ) );


			curr_wnd = main_menu;
		}

		public void UpdateDrawSettings( DrawSettings ds, Graphics g )
		{
			ds.GdiSet( main_menu );
			main_menu.RecalcLayout( g );

			ds.GdiSet( msg_wnd );
		}

		public void Start( CharGroup grp, MapBorder mb )
		{
			ref_grp = grp;
			ref_mb  = mb;

			curr_wnd = main_menu;
			// With -1 nothing is highlighted, so Enter pressed at once matches no case in
			// MainMenuSelect and does nothing.
			main_menu.SelectIndex = -1;
		}

		public override void Draw( Graphics g )
		{
			if( curr_wnd == null )
			{
				return;
			}
			curr_wnd.Draw( g, true );
		}

		/// <summary>
		/// Only the menu is re-centred, and msg_wnd keeps the fixed rectangle set in Init.
		/// </summary>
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
				// Enter on the result message leaves the scene whether the door opened or not.
				if( k == Keys.Enter )
				{
					SceneBackFunc();
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true only when the pointer lands on an item other than the one already
		/// highlighted.
		/// </summary>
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
				// A click selects the item under the pointer and then reuses the Enter handling,
				// so keyboard and mouse take the same path.
				InputKey( Keys.Enter );
				return true;
			}
			else if( curr_wnd == msg_wnd )
			{
				if( msg_wnd.PickUp( pt ) == WndBase.HitResult.Window )
				{
					return InputKey( Keys.Enter );
				}
			}
			return false;
		}



		/// <summary>
		/// Index 0 tries to unlock and shows the result, and index 1 leaves at once. Any other
		/// index, such as -1, does nothing.
		/// </summary>
		protected void MainMenuSelect( int idx )
		{
			switch( idx )
			{
			case 0:
				if( eventDoorLock( ref_mb ) )
				{
					msg_wnd.MsgStr = "解除しました";
					curr_wnd = msg_wnd;
				}
				else
				{
					msg_wnd.MsgStr = "解除できません";
					curr_wnd = msg_wnd;
				}
				break;
			case 1:
				SceneBackFunc();
				break;
			}
		}



		/// <summary>
		/// Both branches change mb in place on success, so the map itself records the door as
		/// unlocked.
		/// </summary>
		private bool eventDoorLock(MapBorder mb)
		{
			if( string.IsNullOrEmpty( mb.Uid ) )
			{
				int d = ref_grp.GetTSkillRelease();
				// For example, a release skill of 12 against Difficulty 10 opens the door, while 9
				// leaves it locked.
				if( d >= mb.Difficulty )
				{
					mb.BorderData = MapBorder.Border.UnlockedDoor;
					return true;
				}
				return false;
			}
			else
			{
				return eventDoorLockUid( mb );
			}
		}



		/// <summary>
		/// Each known Uid needs one key: lock-ele1 needs blue, lock-ele2 green, lock08 black and
		/// lock-last red. Any other Uid shows a message box and the door stays locked.
		/// </summary>
		private bool eventDoorLockUid( MapBorder mb )
		{
			if( mb.Uid == "lock-ele1" )
			{
				if( ref_grp.IsEnableQuestItem( (int)RpgQuestItem.QuestID.BlueKey ) )
				{
					mb.BorderData = MapBorder.Border.UnlockedDoor;
					return true;
				}
				return false;
			}
			else if( mb.Uid == "lock-ele2" )
			{
				if( ref_grp.IsEnableQuestItem( (int)RpgQuestItem.QuestID.GreenKey ) )
				{
					mb.BorderData = MapBorder.Border.UnlockedDoor;
					return true;
				}
				return false;
			}
			else if( mb.Uid == "lock08" )
			{
				if( ref_grp.IsEnableQuestItem( (int)RpgQuestItem.QuestID.BlackKey ) )
				{
					mb.BorderData = MapBorder.Border.UnlockedDoor;
					return true;
				}
				return false;
			}
			else if( mb.Uid == "lock-last" )
			{
				if( ref_grp.IsEnableQuestItem( (int)RpgQuestItem.QuestID.RedKey ) )
				{
					mb.BorderData = MapBorder.Border.UnlockedDoor;
					return true;
				}
				return false;
			}

			MessageBox.Show( "rpgEventEnemyDoorLock 未実装 uid = " + mb.Uid );
			return false;
		}


	}
}
