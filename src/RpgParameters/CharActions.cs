/*
 * Holds one character's eight battle actions and tracks which one it will perform. SetupActions
 * fills the list in FightActionKinds order, so every later lookup casts a kind to int and uses it
 * as a list index; it must run before FightInit or any SetAction call, or those indexes fall
 * outside the empty list. FightInit and FightUpdate refresh each action against the two groups and
 * fall back to Attack, then Defence, then Nothing. The SetAction methods switch the current
 * action, and FightExecute runs whichever one is current.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	// キャラクター行動クラス

	/// <summary>
	/// 行動の集合クラス
	/// </summary>
	public class CharActions
	{
		/// <summary>戦術で選択する行動の種類</summary>
		public enum FightActionKinds
		{
			/// <summary>無行動</summary>
			Nothing,
			/// <summary>防御</summary>
			Defence,
			/// <summary>攻撃</summary>
			Attack,
			/// <summary>道具使用</summary>
			UseItem,
			/// <summary>魔法</summary>
			Magic,
			/// <summary>装備変更</summary>
			Equip,
			/// <summary>前進</summary>
			MoveForward,
			/// <summary>後退</summary>
			MoveBack,
		}

		/// <summary>戦術で選択する行動の数</summary>
		public static readonly int NumFightActionKinds = Enum.GetNames(typeof(FightActionKinds)).Length;

		/// <summary>現在の行動</summary>
		protected FightAction curr_act;
		/// <summary>
		/// 戦闘に関する行動のリスト / 順序にはFightKindsに対応している
		/// </summary>
		protected List<FightAction> fight_acts = new List<FightAction>(NumFightActionKinds);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CharActions()
		{
		}

		/// <summary>
		/// 戦術で選択できるアクション項目
		/// </summary>
		public List<FightAction> Actions
		{
			// Returns the list itself, not a copy, so a caller that adds or reorders entries
			// breaks the kind-to-index mapping every other method relies on.
			get { return fight_acts; }
		}

		/// <summary>
		/// 現在の行動
		/// </summary>
		public FightAction CurrentAction
		{
			get { return curr_act; }
			set { curr_act = value; }
		}

		/// <summary>
		/// 現在の行動は防御か
		/// </summary>
		public bool IsDefence
		{
			get
			{
				// The is test also matches subclasses of FightActionDefence, and gives false while
				// no current action has been set yet.
				if (CurrentAction is FightActionDefence)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 現在の行動で敵を選択できるか
		/// </summary>
		public bool IsEnemySelect
		{
			get
			{
				// Only the attack action counts; a magic action aimed at an enemy still gives
				// false.
				if (CurrentAction is FightActionAttack)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 現在の行動で味方を選択できるか
		/// </summary>
		public bool IsMysideSelect
		{
			get
			{
				// Gives false whatever the current action is.
				return false;
			}
		}

		/// <summary>
		/// 現在の行動は消費アイテム使用か
		/// </summary>
		public bool IsItemSelect
		{
			get
			{
				if (CurrentAction is FightActionUseItem)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 現在の行動は技能魔法使用か
		/// </summary>
		public bool IsMagicSelect
		{
			get
			{
				if (CurrentAction is FightActionMagic)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 現在の行動は装備変更か
		/// </summary>
		public bool IsEquipSelect
		{
			get
			{
				if (CurrentAction is FightActionEquip)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 行動項目集合を構築
		/// </summary>
		/// <param name="cs">キャラクターステータスの参照</param>
		public void SetupActions(CharStatus cs)
		{
			// Clearing first lets this run again without duplicating entries; the Add order below
			// must match FightActionKinds, since index 2, for example, is read back as Attack.
			fight_acts.Clear();
			// The plain FightAction fills index 0, the Nothing slot.
			fight_acts.Add(new FightAction(cs));
			fight_acts.Add(new FightActionDefence(cs));
			fight_acts.Add(new FightActionAttack(cs));
			fight_acts.Add(new FightActionUseItem(cs));
			fight_acts.Add(new FightActionMagic(cs));
			fight_acts.Add(new FightActionEquip(cs));
			fight_acts.Add(new FightActionMoveForward(cs));
			fight_acts.Add(new FightActionMoveBack(cs));
		}

		////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="mygrp">自身が属するグループ</param>
		/// <param name="egrp">敵グループ</param>
		public void FightInit(CharGroup mygrp, CharGroup egrp)
		{
			// Every action is set up with both groups first, so the selectability checks that
			// follow see set-up actions.
			foreach (FightAction act in fight_acts)
				act.SetupAction(mygrp, egrp);
			// Default choice is Attack if selectable, else Defence, else Nothing, which is taken
			// without any check.
			if (fight_acts[(int)FightActionKinds.Attack].IsActionSelectable)
				curr_act = fight_acts[(int)FightActionKinds.Attack];
			else
				if (fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
					curr_act = fight_acts[(int)FightActionKinds.Defence];
				else
					curr_act = fight_acts[(int)FightActionKinds.Nothing];
		}

		/// <summary>
		/// 以前選択していた項目でも出来ないときは他に出来る項目に切り替えて更新する
		/// </summary>
		public void FightUpdate()
		{
			// Refreshes every action before the current choice is rechecked.
			foreach (FightAction act in fight_acts)
				act.UpdateAction();

			// A chosen Defence is kept while still selectable and drops straight to Nothing
			// otherwise, without trying Attack.
			if (curr_act is FightActionDefence)
			{
				if (!fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
					curr_act = fight_acts[(int)FightActionKinds.Nothing];
			}
			else
			{
				// Any other current action, including magic, item use, equipment change or a move,
				// is replaced by the Attack, Defence, Nothing fallback, so such a choice does not
				// survive an update.
				if (fight_acts[(int)FightActionKinds.Attack].IsActionSelectable)
					curr_act = fight_acts[(int)FightActionKinds.Attack];
				else
					if (fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
						curr_act = fight_acts[(int)FightActionKinds.Defence];
					else
						curr_act = fight_acts[(int)FightActionKinds.Nothing];
			}
		}

		////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 行動を無行動にする
		/// </summary>
		public void SetActionNothing()
		{
			curr_act = fight_acts[(int)FightActionKinds.Nothing];
		}

		/// <summary>
		/// 行動を防御にする
		/// </summary>
		/// <returns>防御への移行に成功したらtrue / 防御を選択出来ない状態は失敗でfalse</returns>
		public bool SetActionDefence()
		{
			if (fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
			{
				curr_act = fight_acts[(int)FightActionKinds.Defence];
				return true;
			}
			// A failed request still resets the current action to Nothing, so the earlier choice
			// is lost.
			SetActionNothing();
			return false;
		}

		/// <summary>
		/// 行動を攻撃にする
		/// </summary>
		/// <param name="cs_target">攻撃を行う敵キャラクターステータス</param>
		/// <returns>攻撃への移行に成功したらtrue / 攻撃を行えない状態か対象が設定出来ない場合はfalse</returns>
		public bool SetActionAttack(CharStatus cs_target)
		{
			// The cast holds only while SetupActions has put a FightActionAttack at the Attack
			// index.
			FightActionAttack fact = (FightActionAttack)fight_acts[(int)FightActionKinds.Attack];
			if (!fact.IsActionSelectable)
				return false;

			// The target must be among the attack's current candidates; on failure neither Target
			// nor the current action changes.
			if (fact.TargetableChars.Contains(cs_target))
			{
				fact.Target = cs_target;
				curr_act = fact;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 行動を攻撃にする
		/// </summary>
		/// <returns>攻撃への移行に成功したらtrue / 攻撃を行えない状態か対象が設定出来ない場合はfalse</returns>
		public bool SetActionAttack()
		{
			FightActionAttack fact = (FightActionAttack)fight_acts[(int)FightActionKinds.Attack];
			if (!fact.IsActionSelectable)
				return false;
			// Reuses the Target stored by an earlier call and fails if that character is no longer
			// a candidate.
			if (fact.TargetableChars.Contains(fact.Target))
			{
				curr_act = fact;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 行動を攻撃にする
		/// </summary>
		/// <param name="rnd">乱数発生オブジェクト</param>
		/// <returns>攻撃への移行に成功したらtrue / 攻撃を行えない状態か対象が設定出来ない場合はfalse</returns>
		public bool SetActionAttack(Random rnd)
		{
			FightActionAttack fact = (FightActionAttack)fight_acts[(int)FightActionKinds.Attack];
			if (!fact.IsActionSelectable)
				return false;

			// Next(n) returns 0 to n-1, so with three candidates each of indexes 0, 1 and 2 is
			// equally likely.
			fact.Target = fact.TargetableChars[rnd.Next(fact.TargetableChars.Count)];
			curr_act = fact;
			return true;
		}

		/// <summary>
		/// 行動を攻撃にする(操られ状態時)
		/// </summary>
		/// <param name="cs_target">攻撃を行う敵キャラクターステータス</param>
		/// <returns>攻撃への移行に成功したらtrue / 攻撃を行えない状態か対象が設定出来ない場合はfalse</returns>
		public bool SetActionAttackEnemyControl(CharStatus cs_target)
		{
			FightActionAttack fact = (FightActionAttack)fight_acts[(int)FightActionKinds.Attack];
			// Skips IsActionSelectable and the candidate list, checking only the acting
			// character's own IsConditionEnable and blindness, so any target is accepted.
			if (!fact.RefChar.IsConditionEnable)
				return false;
			if (ConditionParamBlindness.IsBlindness(fact.RefChar))
				return false;

			fact.Target = cs_target;
			curr_act = fact;
			return true;
		}

		/// <summary>
		/// 行動を消費アイテム使用にする
		/// </summary>
		public void SetActionUseItem()
		{
			// Switches without choosing an item or checking selectability.
			curr_act = fight_acts[(int)FightActionKinds.UseItem];
		}

		/// <summary>
		/// 行動を魔法使用にする
		/// </summary>
		/// <param name="spm">魔法技能パラメータ</param>
		/// <param name="cs_target">対象キャラクターのキャラクターステータス</param>
		public void SetActionMagic(SkillParamMagic spm, CharStatus cs_target)
		{
			// No selectability check; the spell and target are written onto the Magic entry of the
			// list and overwrite any earlier choice.
			curr_act = fight_acts[(int)FightActionKinds.Magic];
			FightActionMagic famc = (FightActionMagic)curr_act;
			famc.SelectedMagic = spm;
			famc.Target = cs_target;
		}

		/// <summary>
		/// 行動を装備変更にする
		/// </summary>
		/// <param name="wp">右手に持たせる武器パラメータ</param>
		/// <param name="sp">左手に持たせる補助武器か盾パラメータ</param>
		public void SetActionEquip(ItemParameter wp, ItemParameter sp)
		{
			// wp goes to the right-hand slot and sp to the left; neither is checked here.
			curr_act = fight_acts[(int)FightActionKinds.Equip];
			FightActionEquip fae = (FightActionEquip)curr_act;
			fae.SelectedRightItem = wp;
			fae.SelectedLeftItem = sp;
		}

		/// <summary>
		/// 行動を前進にする
		/// </summary>
		public void SetActionMoveForward()
		{
			curr_act = fight_acts[(int)FightActionKinds.MoveForward];
		}

		/// <summary>
		/// 行動を後退にする
		/// </summary>
		public void SetActionMoveBack()
		{
			curr_act = fight_acts[(int)FightActionKinds.MoveBack];
		}

		////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 戦闘行動の実行
		/// </summary>
		/// <param name="log">行動の記録</param>
		/// <param name="rnd">乱数発生オブジェクト</param>
		public void FightExecute(RpgLogger log, Random rnd)
		{
			// Needs a current action set by FightInit or a SetAction call first, since curr_act
			// starts out null.
			curr_act.Execute(log, rnd);
		}

		/// <summary>
		/// 現在のアクションを指定する
		/// </summary>
		/// <param name="fak">行動の種類指定</param>
		public void SetCurrentAction(FightActionKinds fak)
		{
			// The kind is used directly as a list index, so the chosen action keeps whatever
			// target or selection it held before.
			curr_act = fight_acts[(int)fak];
		}

		/// <summary>
		/// 一番先に行動できるアクションを自動的に選択する(無効キャンセル以外)(後衛に行っても前衛不可能項目を選択したままにしない処理を追加)
		/// </summary>
		public void SetFrontFight()
		{
			// Same Attack, Defence, Nothing fallback as FightInit, applied without refreshing the
			// actions first.
			if (fight_acts[(int)FightActionKinds.Attack].IsActionSelectable)
				curr_act = fight_acts[(int)FightActionKinds.Attack];
			else
				if (fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
					curr_act = fight_acts[(int)FightActionKinds.Defence];
				else
					curr_act = fight_acts[(int)FightActionKinds.Nothing];
		}

		/// <summary>
		/// 一番先に行動できるアクションを自動的に選択する(無効キャンセル以外)(前衛に行っても後列不可能項目を選択したままにしない処理を追加)
		/// </summary>
		public void SetRearFight()
		{
			// Uses the same fallback chain as SetFrontFight.
			if (fight_acts[(int)FightActionKinds.Attack].IsActionSelectable)
				curr_act = fight_acts[(int)FightActionKinds.Attack];
			else
				if (fight_acts[(int)FightActionKinds.Defence].IsActionSelectable)
					curr_act = fight_acts[(int)FightActionKinds.Defence];
				else
					curr_act = fight_acts[(int)FightActionKinds.Nothing];
		}
	}
}
