/*
 * A selection window that fills its list with characters, fight actions, items, magics or
 * equipment for one menu step, and ends every list it passes to Init with a back or cancel string.
 * Each Init method records the active step in op_kind and stores the group, character, action or
 * skill that later steps read, then hands the list to the base Init. After a pick, the matching
 * Get method reads Items at SelectIndex and returns the typed object. It returns null when the
 * index is out of range or the entry is a trailing string. Callers check Operation to know which
 * Get method applies.
 */
using System;
using System.Collections.Generic;

using SydaLio;
using RpgParameters;

namespace RDrpg
{
	public class CharSelectFrame : WndTextItemVariableSelect
	{
		/// <summary>
		/// Identifies which kind of list is currently shown; every Init method sets it before
		/// anything else.
		/// </summary>
		public enum OperationKinds
		{
			CharSelect,
			StatusSelect,
			EnemyStatusSelect,
			ActionCharSelect,
			ActionSelect,
			AttackEnemySelect,
			ItemSelect,
			MagicSelect,
			MagicTargetSelect,
			EquipSelect,
			EquipLeftSelect,
		}
		/// <summary>
		/// Stays StatusSelect until the first Init call.
		/// </summary>
		protected OperationKinds op_kind = OperationKinds.StatusSelect;

		/// <summary>
		/// Context kept from the Init call so the caller can read it back after the player picks;
		/// only the character, action and skill have getters.
		/// </summary>
		protected RpgParameters.CharGroup ref_grp;
		protected RpgParameters.CharStatus ref_cs;
		protected RpgParameters.FightAction ref_act;
		protected RpgParameters.SkillParameter ref_sk;

		public CharSelectFrame()
		{
			ItemSample = "レジストネガティブエナジーオール(0)00/00";
		}

		public OperationKinds Operation { get { return op_kind; } }
		public RpgParameters.CharStatus RefChar {  get { return ref_cs; } }
		public RpgParameters.FightAction RefAction { get { return ref_act; } }
		public RpgParameters.SkillParameter RefSkill { get { return ref_sk; } }

		public void InitSelectChar(List<CharStatus> lstChars)
		{
			op_kind = OperationKinds.CharSelect;

			Title = "キャラ選択";
			// Capacity Count + 1 leaves room for the trailing back entry.
			List<object> lst = new List<object>(lstChars.Count + 1);
			foreach (CharStatus c in lstChars)
			{
				lst.Add(c);
			}
			lst.Add("もどる");
			Init(lst);
		}

		public void InitStatus(RpgParameters.CharGroup cg)
		{
			op_kind = OperationKinds.StatusSelect;

			ref_grp = cg;
			List<object> lst = new List<object>(cg.Members.Count + 1);
			foreach (RpgParameters.CharStatus c in cg.Members)
			{
				lst.Add(c);
			}
			lst.Add("もどる");
			Init(lst);
		}
		public void InitEnemyStatus(RpgParameters.CharGroup cg)
		{
			op_kind = OperationKinds.EnemyStatusSelect;

			ref_grp = cg;
			List<object> lst = new List<object>(cg.Members.Count + 1);
			foreach (RpgParameters.CharStatus c in cg.Members)
			{
				lst.Add(c);
			}
			lst.Add("もどる");
			Init(lst);
		}

		/// <summary>
		/// Lists only members whose IsConditionEnable is true, then two strings, so with three
		/// enabled members index 3 is 集中攻撃 and index 4 is もどる.
		/// </summary>
		public void InitActionChar(RpgParameters.CharGroup cg)
		{
			op_kind = OperationKinds.ActionCharSelect;

			ref_grp = cg;
			List<object> lst = new List<object>(cg.Members.Count + 1);
			foreach (RpgParameters.CharStatus c in cg.Members)
			{
				if (c.IsConditionEnable)
				{
					lst.Add(c);
				}
			}
			lst.Add("集中攻撃");
			lst.Add("もどる");
			Init(lst);
		}
		public void InitAction(RpgParameters.CharStatus cs)
		{
			op_kind = OperationKinds.ActionSelect;

			Title = "行動選択";
			ref_cs = cs;
			List<object> lst = new List<object>(ref_cs.FightActions.Actions.Count + 1);
			foreach(FightAction a in ref_cs.FightActions.Actions)
			{
				if (a.IsActionSelectable)
				{
					lst.Add(a);
				}
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		/// <summary>
		/// Returns null for the cancel entry as well as for an invalid index.
		/// </summary>
		public FightAction GetSelectedAction()
		{
			if (SelectIndex < 0 || SelectIndex >= Items.Count) return null;
			object o = Items[SelectIndex];
			if (o is FightAction) return (FightAction)o;
			return null;
		}

		public void InitSelectAttackEnemy(RpgParameters.CharStatus cs, RpgParameters.FightAction fa, RpgParameters.CharGroup egrp, RpgParameters.CharGroup mygrp)
		{
			op_kind = OperationKinds.AttackEnemySelect;

			Title = "ターゲット選択";
			ref_cs = cs;
			ref_act = fa;
			// Targets are the enemies not dead plus own members whose condition reports enemy
			// control. For example, 2 living enemies and 1 controlled ally give 4 entries with
			// cancel.
			List<object> lst = new List<object>(egrp.Members.Count + mygrp.Members.Count + 1);
			foreach (RpgParameters.CharStatus c in egrp.Members)
			{
				if(!c.IsConditionDead) lst.Add(c);
			}
			foreach (RpgParameters.CharStatus c in mygrp.Members)
			{
				if (c.CharCondition.IsEnemyControl()) lst.Add(c);
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		/// <summary>
		/// Returns the raw entry, which may be a CharStatus or one of the string entries, so the
		/// caller must test its type.
		/// </summary>
		public Object GetSelectedChar()
		{
			if (SelectIndex < 0 || SelectIndex >= Items.Count) return null;
			Object o = Items[SelectIndex];
			return o;
		}

		public void InitSelectItem(RpgParameters.CharStatus cs, RpgParameters.FightAction fa)
		{
			op_kind = OperationKinds.ItemSelect;

			Title = "アイテム選択";
			ref_cs = cs;
			ref_act = fa;
			// The cast throws if fa is not a FightActionUseItem. MakeUsableItemList runs first so
			// that TargetableItems reflects the character's current state.
			FightActionUseItem f = (FightActionUseItem)ref_act;
			f.MakeUsableItemList();

			List<ItemParameter> tgtitems = f.TargetableItems;
			List<object> lst = new List<object>(tgtitems.Count + 1);

			foreach (ItemParameter ip in tgtitems)
			{
				lst.Add(ip);
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		public ItemParameter GetSelectedItem()
		{
			if (SelectIndex < 0 || SelectIndex >= Items.Count) return null;
			object o = Items[SelectIndex];
			if (o is ItemParameter) return (ItemParameter)o;
			return null;
		}

		public void InitSelectMagic(RpgParameters.CharStatus cs, RpgParameters.FightAction fa)
		{
			op_kind = OperationKinds.MagicSelect;

			Title = "魔法選択";
			ref_cs = cs;
			ref_act = fa;
			// Unlike the item and equip steps, this one rebuilds nothing and reads
			// SelectableMagics as it stands.
			FightActionMagic f = (FightActionMagic)ref_act;

			List<SkillParamMagic> mgcs = f.SelectableMagics;
			List<object> lst = new List<object>(mgcs.Count + 1);

			foreach (SkillParamMagic ip in mgcs)
			{
				lst.Add(ip);
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		public SkillParamMagic GetSelectedMagic()
		{
			if (SelectIndex < 0 || SelectIndex >= Items.Count) return null;
			object o = Items[SelectIndex];
			if (o is SkillParamMagic) return (SkillParamMagic)o;
			return null;
		}

		public void InitSelectMagicTarget(RpgParameters.CharStatus cs, RpgParameters.FightAction fa, RpgParameters.SkillParamMagic sk, List<RpgParameters.CharStatus> tgs)
		{
			op_kind = OperationKinds.MagicTargetSelect;

			Title = "魔法使用対象選択";
			ref_cs = cs;
			ref_act = fa;
			ref_sk = sk;
			FightActionMagic f = (FightActionMagic)ref_act;

			// The candidate targets come from the caller, not from the action.
			List<object> lst = new List<object>(tgs.Count + 1);

			foreach (CharStatus ip in tgs)
			{
				lst.Add(ip);
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		/// <summary>
		/// Returns null for the cancel entry as well as for an invalid index.
		/// </summary>
		public RpgParameters.CharStatus GetSelectedMagicTarget()
		{
			if (SelectIndex < 0 || SelectIndex >= Items.Count) return null;
			object o = Items[SelectIndex];
			if (o is CharStatus) return (CharStatus)o;
			return null;
		}

		public void InitSelectEquip(RpgParameters.CharStatus cs, RpgParameters.FightAction fa)
		{
			op_kind = OperationKinds.EquipSelect;

			Title = "装備選択";
			ref_cs = cs;
			ref_act = fa;
			FightActionEquip f = (FightActionEquip)ref_act;
			// The right-hand list is rebuilt before EquipableRightItems is read.
			f.MakeEquipableRightItemList();

			List<ItemParameter> eitems = f.EquipableRightItems;
			List<object> lst = new List<object>(eitems.Count + 1);

			foreach (ItemParameter ip in eitems)
			{
				lst.Add(ip);
			}
			lst.Add("キャンセル");
			Init(lst);
		}

		/// <summary>
		/// Returns true only when left-hand candidates exist and the list was shown.
		/// </summary>
		public bool InitSelectEquipLeft(RpgParameters.CharStatus cs, RpgParameters.FightAction fa)
		{
			op_kind = OperationKinds.EquipLeftSelect;

			Title = "左手装備選択";
			ref_cs = cs;
			ref_act = fa;
			FightActionEquip f = (FightActionEquip)ref_act;
			f.MakeEquipableLeftItemList();

			List<ItemParameter> eitems = f.EquipableLeftItems;

			// With no candidates it returns before Init, so Items still holds the previous list
			// even though op_kind and the references were already updated.
			if (eitems.Count <= 0) return false;

			List<object> lst = new List<object>(eitems.Count + 1);

			foreach (ItemParameter ip in eitems)
			{
				lst.Add(ip);
			}
			lst.Add("キャンセル");
			Init(lst);
			return true;
		}
	}
}
