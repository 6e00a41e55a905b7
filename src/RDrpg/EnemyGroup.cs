/*
 * Builds randomized enemy parties as CharGroup objects for a leveled battle system. CreateEnemyGp
 * clamps a depth value to 1..10 and hands it to one of seven tier pickers. Each picker rolls the
 * shared generator to choose a monster family, and from tier 4 up it first turns the floor into a
 * creature level through Floor2Level. Each family builder settles a member count, calls gp.Init
 * with it, sets FrontCharMax, then appends members from the CharStatus factories with names
 * numbered from 1. Init must run before any method that rolls, because every roll goes through
 * ref_rnd.
 */
namespace RDrpg
{
/////////////////////////////////////////////////////////////////////////////
// EnemyGroup
// 敵グループ
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Windows.Forms;

using RpgParameters;

public class EnemyGroup
{
	/// <summary>
	/// Generator reference handed in by Init rather than created here; it stays null until Init
	/// runs, so any roll made before then throws NullReferenceException.
	/// </summary>
	protected System.Random ref_rnd;

	public EnemyGroup()
	{
	}

	/// <summary>
	/// Only the reference is stored, so each Next call here advances the caller's generator and
	/// interleaves with every other user of that same instance.
	/// </summary>
	public void Init(Random rnd)
	{
		// 乱数の参照を取る
		ref_rnd = rnd;
	}

	/// <summary>
	/// Picks a count between half of nEnemy (rounded down) and about nEnemy: Next(min + 1) yields
	/// 0..min, and min is added back. For example, 8 gives min 4 and a result of 4..8, while 3
	/// gives min 1 and a result of 1..2, so odd inputs never reach themselves. An input of 0 or 1
	/// gives 0, which leaves the group empty.
	/// </summary>
	public int RandomMemberNum(int nEnemy)
	{
		int min, result;

		min = nEnemy / 2;
		result = ref_rnd.Next(min + 1) + min;
		// The cap only applies for nEnemy of 21 or more; 20 already tops out at 2 * 10 = 20.
		if (result > 20)
		{
			result = 20;
		}
		return result;
	}

	/////////////////////////////////////////////////////////////////////////////
	// グループ作成
	public CharGroup CreateEnemyGp(int lvl)
	{
		// After both clamps every value from 1 to 10 has a case below, so the null return at the
		// end is not reached.
		if (lvl <= 0)
		{
			lvl = 1;
		}
		if (lvl > 10)
		{
			lvl = 10;
		}
		// Tiers: 1-2 use picker 1, 3 uses 2, 4 uses 3, 5-6 use 4, 7-8 use 5, 9 uses 6, 10 uses 7.
		switch (lvl)
		{
		case 1:
		case 2:
			return CreateEnemyGp1(lvl);
		case 3:
			return CreateEnemyGp2(lvl);
		case 4:
			return CreateEnemyGp3(lvl);
		case 5:
		case 6:
			return CreateEnemyGp4(lvl);
		case 7:
		case 8:
			return CreateEnemyGp5(lvl);
		case 9:
			return CreateEnemyGp6(lvl);
		case 10:
			return CreateEnemyGp7(lvl);
		}
		return null;
	}

	/// <summary>
	/// Next(4) yields 0..3, so each family has a 1 in 4 chance, and 3 falls through to adventurers.
	/// The floor (1 or 2) is passed straight through as the creature level.
	/// </summary>
	public CharGroup CreateEnemyGp1(int floor)
	{
		int val;

		val = ref_rnd.Next(4);
		switch (val)
		{
		case 0:
			return CreateSlimeGp(floor);
		case 1:
			return CreateKoboldGp(floor);
		case 2:
			return CreateGuardianGp(floor);
		}
		return CreateAdvGp(floor);
	}

	/// <summary>
	/// Same 1-in-4 scheme as tier 1, with floor 3 used directly as the level.
	/// </summary>
	public CharGroup CreateEnemyGp2(int floor)
	{
		int val;

		val = ref_rnd.Next(4);
		switch (val)
		{
		case 0:
			return CreatePoisonSlimeGp(floor);
		case 1:
			return CreateZombieGp(floor);
		case 2:
			return CreateSkeletonGp(floor);
		}
		return CreateAdvGp(floor);
	}

	/// <summary>
	/// Floor 4 is used directly as the level; ghosts replace poison slimes in slot 0.
	/// </summary>
	public CharGroup CreateEnemyGp3(int floor)
	{
		int val;

		val = ref_rnd.Next(4);
		switch (val)
		{
		case 0:
			return CreateGhostGp(floor);
		case 1:
			return CreateZombieGp(floor);
		case 2:
			return CreateSkeletonGp(floor);
		}
		return CreateAdvGp(floor);
	}

	/// <summary>
	/// Slimes and trolls get the converted level, so floor 5 gives 6 and floor 6 gives 7. Next(3)
	/// makes each branch a 1 in 3 chance.
	/// </summary>
	public CharGroup CreateEnemyGp4(int floor)
	{
		int level, val;

		level = EnemyGroup.Floor2Level(floor);
		val = ref_rnd.Next(3);
		switch (val)
		{
		case 0:
			return CreateDirtySlimeGp(level);
		case 1:
			return CreateTrollGp(level);
		}
		return CreateAdvGp(floor);
	}

	public CharGroup CreateEnemyGp5(int floor)
	{
		int level, val;

		level = EnemyGroup.Floor2Level(floor);
		// Next(7) yields 0..6; six families take 0..5 and 6 goes to adventurers, each at 1 in 7.
		// Floor 7 maps to level 9 and floor 8 to level 10, and level 10 is where CreateOgreGp
		// starts allowing berserkers.
		val = ref_rnd.Next(7);
		switch (val)
		{
		case 0:
			return CreateFlamingSlimeGp(level);
		case 1:
			return CreateOgreFighterGp(level);
		case 2:
			return CreateOgreGp(level);
		case 3:
			return CreateGiantFighterGp(level);
		case 4:
			return CreateGiantShermanGp(level);
		case 5:
			return CreateGiantGp(level);
		}
		return CreateAdvGp(level);
	}

	/// <summary>
	/// Floor 9 maps to level 12, which is the threshold at which CreateAdvGp switches to its
	/// advanced pool. Next(6) gives five families plus adventurers on 5.
	/// </summary>
	public CharGroup CreateEnemyGp6(int floor)
	{
		int level, val;

		level = EnemyGroup.Floor2Level(floor);
		val = ref_rnd.Next(6);
		switch (val)
		{
		case 0:
			return CreateBlackSlimeGp(level);
		case 1:
			return CreateClayGolemGp(level);
		case 2:
			return CreateDemonGp(level);
		case 3:
			return CreateUndeadGp(level);
		case 4:
			return CreateOgreGp(level);
		}
		return CreateAdvGp(level);
	}

	/// <summary>
	/// Floor 10 maps to level 14. This tier matches tier 6 except that mixed golems replace clay
	/// golems and giants replace ogres.
	/// </summary>
	public CharGroup CreateEnemyGp7(int floor)
	{
		int level, val;

		level = EnemyGroup.Floor2Level(floor);
		val = ref_rnd.Next(6);
		switch (val)
		{
		case 0:
			return CreateBlackSlimeGp(level);
		case 1:
			return CreateGolemGp(level);
		case 2:
			return CreateDemonGp(level);
		case 3:
			return CreateUndeadGp(level);
		case 4:
			return CreateGiantGp(level);
		}
		return CreateAdvGp(level);
	}

	/// <summary>
	/// Floors 1-4 map to themselves, then 5→6, 6→7, 7→9, 8→10, 9→12 and 10→14. Any other value is
	/// returned unchanged by the default branch; its position first in the switch does not affect
	/// matching.
	/// </summary>
	public static int Floor2Level(int floor)
	{
		switch (floor)
		{
		default:
			return floor;
		case 1:
			return 1;
		case 2:
			return 2;
		case 3:
			return 3;
		case 4:
			return 4;
		case 5:
			return 6;
		case 6:
			return 7;
		case 7:
			return 9;
		case 8:
			return 10;
		case 9:
			return 12;
		case 10:
			return 14;
		}
	}

	/// <summary>
	/// An nEnemy of 0 means "roll a count". Level 0 or 1 gives 4..8 slimes, 2 gives 6..12, 3 gives
	/// 8..16, and anything higher gives 10..20.
	/// </summary>
	public CharGroup CreateSlimeGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			switch (lvl)
			{
			case 0:
			case 1:
				nEnemy = this.RandomMemberNum(8);
				break;
			case 2:
				nEnemy = this.RandomMemberNum(12);
				break;
			case 3:
				nEnemy = this.RandomMemberNum(16);
				break;
			default:
				nEnemy = this.RandomMemberNum(20);
				break;
			}
		}
		// The final count is known before Init is called, and exactly that many members are
		// appended afterward.
		gp.Init(nEnemy);
		gp.FrontCharMax = 4;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusSlime.CreateSlime(lvl);
			// The suffix is 1-based, so the first slime is named with " 1".
			mem.BaseParam.CharName = ("スライム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreatePoisonSlimeGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Unlike plain slimes, this count ignores level and is always 10..20 when not
			// supplied.
			nEnemy = this.RandomMemberNum(20);
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 4;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusSlime.CreatePoisonSlime(lvl);
			mem.BaseParam.CharName = ("パープルスライム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateDirtySlimeGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Always 10..20 when not supplied, whatever the level.
			nEnemy = this.RandomMemberNum(20);
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 4;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusSlime.CreateDiseaseSlime(lvl);
			mem.BaseParam.CharName = ("イエロースライム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateFlamingSlimeGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Always 10..20 when not supplied, whatever the level.
			nEnemy = this.RandomMemberNum(20);
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 4;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusSlime.CreateFlamingSlime(lvl);
			mem.BaseParam.CharName = ("フレイミングスライム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateBlackSlimeGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Always 10..20 when not supplied, whatever the level.
			nEnemy = this.RandomMemberNum(20);
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 4;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusSlime.CreateConditionAttackSlime(lvl);
			mem.BaseParam.CharName = ("ブラックスライム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateKoboldGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		// Kobold counts scale with level: 2..4 at level 0 or 1, 3..6 at level 2, and 4..8 above
		// that.
		if (nEnemy == 0)
		{
			switch (lvl)
			{
			case 0:
			case 1:
				nEnemy = this.RandomMemberNum(4);
				break;
			case 2:
				nEnemy = this.RandomMemberNum(6);
				break;
			default:
				nEnemy = this.RandomMemberNum(8);
				break;
			}
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusKobold.CreateKoboldFighter(lvl);
			mem.BaseParam.CharName = ("コボルト " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	/// <summary>
	/// Builds a mixed party of humanoid types, drawing each member independently. Counts when not
	/// supplied are 1..2 at level 0 or 1, 2..4 at level 2, and 3..6 above. Level 12 and up switch
	/// to a larger pool that includes the CharStatusAdvEnemy2 types.
	/// </summary>
	public CharGroup CreateAdvGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i, wizIndex;

		if (nEnemy == 0)
		{
			switch (lvl)
			{
			case 0:
			case 1:
				nEnemy = this.RandomMemberNum(3);
				break;
			case 2:
				nEnemy = this.RandomMemberNum(4);
				break;
			default:
				nEnemy = this.RandomMemberNum(6);
				break;
			}
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		// Counts spellcasters placed in the level 12+ branch, so that roll 7 yields at most one
		// caster per group.
		wizIndex = 0;
		// Next(6) yields 0..5, and every value has its own case, so the default branch is never
		// taken here.
		if (lvl < 12)
		{
			// 簡易処理
			for (i = 0; i < nEnemy; i++)
			{
				switch (ref_rnd.Next(6))
				{
				case 0:
					// 人間戦士
					mem = CharStatusAdvEnemy.CreateHumanFighter(lvl);
					mem.BaseParam.CharName = ("人間戦士 " + (i + 1).ToString());
					break;
				case 1:
					// ドワーフ戦士
					mem = CharStatusAdvEnemy.CreateDwarfFighter(lvl);
					mem.BaseParam.CharName = ("ドワーフ戦士 " + (i + 1).ToString());
					break;
				case 2:
					// エルフ戦士
					mem = CharStatusAdvEnemy.CreateElfFighter(lvl);
					mem.BaseParam.CharName = ("エルフ戦士 " + (i + 1).ToString());
					break;
				case 3:
					// ミノタウロス戦士
					mem = CharStatusAdvEnemy.CreateMinoFighter(lvl);
					mem.BaseParam.CharName = ("ミノタウロス戦士 " + (i + 1).ToString());
					break;
				case 4:
					// 人間僧侶
					mem = CharStatusAdvEnemy.CreateHumanPriest(lvl);
					mem.BaseParam.CharName = ("人間僧侶 " + (i + 1).ToString());
					break;
				case 5:
					// エルフ魔術師
					mem = CharStatusAdvEnemy.CreateElfWizard(lvl);
					mem.BaseParam.CharName = ("エルフ魔術師 " + (i + 1).ToString());
					break;
				default:
					// 人間戦士
					mem = CharStatusAdvEnemy.CreateHumanFighter(lvl);
					mem.BaseParam.CharName = ("人間戦士 " + (i + 1).ToString());
					break;
				}
				gp.Members.Add(mem);
			}
		}
		else
		{
			// 簡易処理
			for (i = 0; i < nEnemy; i++)
			{
				// Next(8) yields 0..7; values 0..6 map to fixed types, and 7 falls to the default
				// branch.
				switch (ref_rnd.Next(8))
				{
				case 0:
					// 人間僧侶
					mem = CharStatusAdvEnemy.CreateHumanPriest(lvl);
					mem.BaseParam.CharName = ("人間僧侶 " + (i + 1).ToString());
					break;
				case 1:
					// ドワーフゲートキーパー
					mem = CharStatusAdvEnemy2.CreateDwarfGateKeeper(lvl, ref_rnd);
					mem.BaseParam.CharName = ("ドワーフゲートキーパー " + (i + 1).ToString());
					break;
				case 2:
					// エルフ暗殺者
					mem = CharStatusAdvEnemy2.CreateElfAssasin(lvl, ref_rnd);
					mem.BaseParam.CharName = ("ダークエルフ暗殺者 " + (i + 1).ToString());
					break;
				case 3:
					// ミノタウロス狂戦士
					mem = CharStatusAdvEnemy2.CreateMinoBerserk(lvl, ref_rnd);
					mem.BaseParam.CharName = ("ミノタウロス狂戦士 " + (i + 1).ToString());
					break;
				case 4:
					// ドワーフ戦士
					mem = CharStatusAdvEnemy.CreateDwarfFighter(lvl);
					mem.BaseParam.CharName = ("ドワーフ戦士 " + (i + 1).ToString());
					break;
				case 5:
					// エルフ戦士
					mem = CharStatusAdvEnemy.CreateElfFighter(lvl);
					mem.BaseParam.CharName = ("エルフ戦士 " + (i + 1).ToString());
					break;
				case 6:
					// ミノタウロス戦士
					mem = CharStatusAdvEnemy.CreateMinoFighter(lvl);
					mem.BaseParam.CharName = ("ミノタウロス戦士 " + (i + 1).ToString());
					break;
				default:
					// The first roll of 7 spends one extra Next(3) to pick one of three casters,
					// each at 1 in 3. Later rolls of 7 become human fighters, so a level 12+ group
					// holds at most one of these casters.
					if (wizIndex == 0)
					{
						switch (ref_rnd.Next(3))
						{
						case 0:
							// エルフソーサラー
							mem = CharStatusAdvEnemy2.CreateElfSorcerer(lvl, ref_rnd);
							mem.BaseParam.CharName = ("エルフソーサラー " + (i + 1).ToString());
							break;
						case 1:
							// エルフソーサレス
							mem = CharStatusAdvEnemy2.CreateElfSorceress(lvl, ref_rnd);
							mem.BaseParam.CharName = ("エルフソーサレス " + (i + 1).ToString());
							break;
						default:
							// エルフネクロマンサー
							mem = CharStatusAdvEnemy2.CreateElfNecro(lvl, ref_rnd);
							mem.BaseParam.CharName = ("ダークエルフネクロマンサー " + (i + 1).ToString());
							break;
						}
						wizIndex++;
					}
					else
					{
						// 人間戦士
						mem = CharStatusAdvEnemy.CreateHumanFighter(lvl);
						mem.BaseParam.CharName = ("人間戦士 " + (i + 1).ToString());
					}
					break;
				}
				gp.Members.Add(mem);
			}
		}
		return gp;
	}

	public CharGroup CreateGuardianGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// A count of 3..6 when not supplied.
			nEnemy = this.RandomMemberNum(6);
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Above level 10 each member is a coin flip between gatekeeper and berserker; at level
			// 10 or below it is a coin flip between dwarf and minotaur fighters.
			if (lvl > 10)
			{
				if (ref_rnd.Next(2) == 0)
				{
					// ドワーフゲートキーパー
					mem = CharStatusAdvEnemy2.CreateDwarfGateKeeper(lvl, ref_rnd);
					mem.BaseParam.CharName = ("ドワーフゲートキーパー " + (i + 1).ToString());
				}
				else
				{
					// ミノタウロス狂戦士
					mem = CharStatusAdvEnemy2.CreateMinoBerserk(lvl, ref_rnd);
					mem.BaseParam.CharName = ("ミノタウロス狂戦士 " + (i + 1).ToString());
				}
			}
			else
			{
				if (ref_rnd.Next(2) == 0)
				{
					// ドワーフ戦士
					mem = CharStatusAdvEnemy.CreateDwarfFighter(lvl);
					mem.BaseParam.CharName = ("ドワーフ戦士 " + (i + 1).ToString());
				}
				else
				{
					// ミノタウロス戦士
					mem = CharStatusAdvEnemy.CreateMinoFighter(lvl);
					mem.BaseParam.CharName = ("ミノタウロス戦士 " + (i + 1).ToString());
				}
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateZombieGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		// Zombies use a fixed default of 6 and consume no random rolls at all.
		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusZombie.CreateZombie(lvl);
			mem.BaseParam.CharName = ("ゾンビ " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateSkeletonGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Each member is an independent coin flip, so the mix of fighters and archers varies
			// from 0 to 6 of either.
			if (ref_rnd.Next(2) == 0)
			{
				mem = CharStatusSkeleton.CreateSkeletonFighter(lvl);
				mem.BaseParam.CharName = ("スケルトン戦士 " + (i + 1).ToString());
			}
			else
			{
				mem = CharStatusSkeleton.CreateSkeletonArcher(lvl);
				mem.BaseParam.CharName = ("スケルトン弓兵 " + (i + 1).ToString());
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGhostGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// A smaller default of 4 and FrontCharMax 2, the only group here with that value.
			nEnemy = 4;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 2;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusGhost.CreateGhost(lvl);
			mem.BaseParam.CharName = ("ゴースト " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateUndeadGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 8;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Next(7): 0..3 give the four ghost variants, 4 and 5 give skeletons, and 6 goes to
			// the default zombie, each at 1 in 7.
			switch (ref_rnd.Next(7))
			{
			case 0:
				mem = CharStatusGhost.CreateFearGhost(lvl);
				mem.BaseParam.CharName = ("ホワイト ゴースト " + (i + 1).ToString());
				break;
			case 1:
				mem = CharStatusGhost.CreateTirednessGhost(lvl);
				mem.BaseParam.CharName = ("グレイ ゴースト " + (i + 1).ToString());
				break;
			case 2:
				mem = CharStatusGhost.CreateCurseGhost(lvl);
				mem.BaseParam.CharName = ("ダーク ゴースト " + (i + 1).ToString());
				break;
			case 3:
				mem = CharStatusGhost.CreateParalyzeGhost(lvl);
				mem.BaseParam.CharName = ("ブラック ゴースト " + (i + 1).ToString());
				break;
			case 4:
				mem = CharStatusSkeleton.CreateSkeletonFighter(lvl);
				mem.BaseParam.CharName = ("スケルトン戦士 " + (i + 1).ToString());
				break;
			case 5:
				mem = CharStatusSkeleton.CreateSkeletonArcher(lvl);
				mem.BaseParam.CharName = ("スケルトン弓兵 " + (i + 1).ToString());
				break;
			default:
				mem = CharStatusZombie.CreateZombie(lvl);
				mem.BaseParam.CharName = ("ゾンビ " + (i + 1).ToString());
				break;
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateTrollGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Fixed default of 6 with no rolls.
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusTroll.CreateTrollFighter(lvl);
			mem.BaseParam.CharName = ("トロル " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGTrollGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// This factory receives the shared generator as well as the level.
			mem = CharStatusTroll.CreateGTrollFighter(lvl, ref_rnd);
			mem.BaseParam.CharName = ("ジャイアント トロル " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateOgreFighterGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusOgre.CreateOgreFighter(lvl);
			mem.BaseParam.CharName = ("オーガ " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateOgreGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Roll 0 gives a berserker from level 10 up and a plain ogre fighter below. Roll 1
			// gives a witch and roll 2 gives a shaman, each at 1 in 3.
			switch (ref_rnd.Next(3))
			{
			case 0:
				if (lvl >= 10)
				{
					mem = CharStatusOgre.CreateOgreBerserker(lvl, ref_rnd);
					mem.BaseParam.CharName = ("オーガ バーサーカー" + (i + 1).ToString());
				}
				else
				{
					mem = CharStatusOgre.CreateOgreFighter(lvl);
					mem.BaseParam.CharName = ("オーガ " + (i + 1).ToString());
				}
				break;
			case 1:
				mem = CharStatusOgre.CreateOgreWizard(lvl);
				mem.BaseParam.CharName = ("オーガ ウィッチ " + (i + 1).ToString());
				break;
			default:
				mem = CharStatusOgre.CreateOgrePriest(lvl);
				mem.BaseParam.CharName = ("オーガ シャーマン " + (i + 1).ToString());
				break;
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGiantFighterGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Fixed default of 6, all fighters, with no rolls.
			mem = CharStatusGiant.CreateGiantFighter(lvl);
			mem.BaseParam.CharName = ("ジャイアント " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGiantShermanGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Fixed default of 6, all made by CreateGiantPriest, with no rolls.
			mem = CharStatusGiant.CreateGiantPriest(lvl);
			mem.BaseParam.CharName = ("ジャイアント シャーマン " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGiantGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Next(3) spreads members evenly across fighter, witch and shaman.
			switch (ref_rnd.Next(3))
			{
			case 0:
				mem = CharStatusGiant.CreateGiantFighter(lvl);
				mem.BaseParam.CharName = ("ジャイアント " + (i + 1).ToString());
				break;
			case 1:
				mem = CharStatusGiant.CreateGiantWizard(lvl);
				mem.BaseParam.CharName = ("ジャイアント ウィッチ " + (i + 1).ToString());
				break;
			default:
				mem = CharStatusGiant.CreateGiantPriest(lvl);
				mem.BaseParam.CharName = ("ジャイアント シャーマン " + (i + 1).ToString());
				break;
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateClayGolemGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Every member is the Clay kind; mixed kinds come from CreateGolemGp.
			mem = CharStatusGolem.CreateGolem(lvl, CharStatusGolem.GolemKinds.Clay);
			mem.BaseParam.CharName = ("クレイゴーレム " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateGolemGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem = null;
		int		i;

		if (nEnemy == 0)
		{
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			// Each member is a coin flip between the Stone and Iron kinds.
			if (ref_rnd.Next(2) == 0)
			{
				mem = CharStatusGolem.CreateGolem(lvl, CharStatusGolem.GolemKinds.Stone);
				mem.BaseParam.CharName = ("ストーンゴーレム " + (i + 1).ToString());
			}
			else
			{
				mem = CharStatusGolem.CreateGolem(lvl, CharStatusGolem.GolemKinds.Iron);
				mem.BaseParam.CharName = ("アイアンゴーレム " + (i + 1).ToString());
			}
			gp.Members.Add(mem);
		}
		return gp;
	}

	public CharGroup CreateDemonGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;
		int		i;

		if (nEnemy == 0)
		{
			// Fixed default of 6 demons at the given level, with no rolls.
			nEnemy = 6;
		}
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		for (i = 0; i < nEnemy; i++)
		{
			mem = CharStatusDemon.CreateDemon(lvl);
			mem.BaseParam.CharName = ("デーモン " + (i + 1).ToString());
			gp.Members.Add(mem);
		}
		return gp;
	}
	
	/// <summary>
	/// Both arguments are overwritten, so every call builds six members at level 20 no matter what
	/// is passed in. Slots 1-4 and 6 are fixed, and only slot 5 is a coin flip between sorcerer and
	/// sorceress.
	/// </summary>
	public CharGroup CreateLastGp(int lvl, int nEnemy = 0)
	{
		CharGroup gp = new CharGroup();
		CharStatus mem;

		nEnemy = 6;
		lvl = 20;
		gp.Init(nEnemy);
		gp.FrontCharMax = 3;
		
		mem = CharStatusAdvEnemy2.CreateMinoBerserk(lvl, ref_rnd);
		// Names carry hard-coded slot numbers instead of a loop index, so reordering the adds
		// needs the suffixes changed to match.
		mem.BaseParam.CharName = "ミノタウロス狂戦士 1";
		gp.Members.Add(mem);
		
		mem = CharStatusAdvEnemy2.CreateDwarfGateKeeper(lvl, ref_rnd);
		mem.BaseParam.CharName = "ドワーフゲートキーパー 2";
		gp.Members.Add(mem);
		
		mem = CharStatusAdvEnemy2.CreateElfAssasin(lvl, ref_rnd);
		mem.BaseParam.CharName = "ダークエルフ暗殺者 3";
		gp.Members.Add(mem);
		
		mem = CharStatusAdvEnemy.CreateHumanPriest(lvl);
		mem.BaseParam.CharName = "人間僧侶 4";
		gp.Members.Add(mem);
		
		if (ref_rnd.Next(2) == 0)
		{
			// エルフソーサラー
			mem = CharStatusAdvEnemy2.CreateElfSorcerer(lvl, ref_rnd);
			mem.BaseParam.CharName = "エルフソーサラー 5";
		}
		else
		{
			// エルフソーサレス
			mem = CharStatusAdvEnemy2.CreateElfSorceress(lvl, ref_rnd);
			mem.BaseParam.CharName = "エルフソーサレス 5";
		}
		gp.Members.Add(mem);
		
		// The boss is always added last and is the only member whose name has no number.
		mem = CharStatusAdvEnemy2.CreateLastBoss(lvl);
		mem.BaseParam.CharName = "ラスボス";
		gp.Members.Add(mem);

		return gp;
	}
}
}
