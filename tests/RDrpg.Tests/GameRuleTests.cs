/*
 * Checks game rules directly on RpgParameters objects without any form: race setup, conditions,
 * potions, spells, a full fight loop, equipment limits, class skills and a save round trip.
 * Characters come from the Chars helper. Enemies come from EnemyGroupFactory, which wraps
 * EnemyGroup with a seeded Random. Random instances are seeded throughout, so each test draws the
 * same number sequence on every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RpgParameters;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// ゲームのルール(キャラクタ、状態異常、薬、戦闘、保存)
    /// </summary>
    public class GameRuleTests
    {
        [Fact]
        public void EachRaceGetsItsParametersAndRaceSkillsAtLevelOne()
        {
            BaseParameter[] bases = { BaseParameter.CreateHuman(), BaseParameter.CreateElf(), BaseParameter.CreateDwarf(), BaseParameter.CreateMinotaur() };
            foreach (BaseParameter bp in bases)
            {
                // The race factory's output is the reference: a level-1 Fighter of that race must
                // copy its Strength, Agility and ModParam.
                CharStatus cs = Chars.Make("c", bp.Race, CharStatus.Classes.Fighter);
                Assert.Equal(bp.Strength, cs.BaseParam.Strength);
                Assert.Equal(bp.Agility, cs.BaseParam.Agility);
                Assert.Equal(bp.ModParam, cs.BaseParam.ModParam);
                Assert.Equal(1, cs.CharLevel);
                // A new character starts with HP above zero and at its maximum.
                Assert.True(cs.HitPoint > 0 && cs.HitPoint == cs.MaxHitPoint);
                Assert.True(cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.WpShortSword));
                // エルフだけが暗視を持ち、視界不良にならない
                bool elf = bp.Race == BaseParameter.Races.Elf;
                Assert.Equal(elf, SkillParamRElfNightVision.IsLearnedSkill(cs));
                Assert.Equal(!elf, cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.LowVisibility).IsAvailable);
            }
        }

        [Fact]
        public void CurePotionUsedInAFightIsUsedUpAndOnlyOnTheLiving()
        {
            CharStatus cs = Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
            CharGroup my = Chars.Party(cs);
            CharGroup en = new EnemyGroupFactory().Kobolds();
            PotionParameter p = new PotionParameter(PotionParameter.CustomPotionIDs.RemovePoison, 1);
            cs.BaggageItems.Add(p);
            // Poison is set at 100 with a seeded Random; the next assertion makes sure it took
            // hold before the potion is tried.
            cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).SetCondition(cs, 100, new Random(1));
            Assert.True(cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsEnableCondition);

            // Single() also checks that the fighter has exactly one use-item action.
            FightActionUseItem act = cs.FightActions.Actions.OfType<FightActionUseItem>().Single();
            // SetupAction with both groups fills TargetableItems, which must include the potion
            // from the baggage.
            act.SetupAction(my, en);
            Assert.Contains(p, act.TargetableItems);
            act.SelectedItem = p;
            RpgLogger log = new RpgLogger();
            // Executing the action cures the poison and removes the potion from the baggage.
            act.Execute(log, new Random(1));
            Assert.False(cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsEnableCondition);
            Assert.DoesNotContain(p, cs.BaggageItems);

            // 死んでいれば使えず、薬は残る
            PotionParameter heal = new PotionParameter(PotionParameter.CustomPotionIDs.Heal, 2);
            cs.BaggageItems.Add(heal);
            // The same action is reused without another SetupAction; only the selected item
            // changes.
            cs.SetConditionDead();
            act.SelectedItem = heal;
            act.Execute(log, new Random(1));
            Assert.Contains(heal, cs.BaggageItems);
        }

        [Fact]
        public void PotionKindsDoWhatTheyName()
        {
            CharStatus cs = Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
            Random rnd = new Random(3);
            // From HitPoint 1, the Heal 3 potion must reach at least 31 (a gain of 30) unless
            // MaxHitPoint is lower, and must not exceed the maximum.
            cs.HitPoint = 1;
            Assert.True(new PotionParameter(PotionParameter.CustomPotionIDs.Heal, 3).UseItem(cs, rnd, null));
            Assert.InRange(cs.HitPoint, Math.Min(31, cs.MaxHitPoint), cs.MaxHitPoint);

            Assert.True(new PotionParameter(PotionParameter.CustomPotionIDs.ResistFire, 2).UseItem(cs, rnd, null));
            // ResistFire 2 sets fire resistance to 2 and leaves cold resistance at 0.
            Assert.Equal(2, ConditionParamResistFire.GetResistFire(cs));
            Assert.Equal(0, ConditionParamResistCold.GetResistCold(cs));

            // Strength damage of 5 comes first, and str is read after it, so the potion must give
            // back exactly those 5.
            ConditionParamStatusDamage.SetDamageStr(cs, 5);
            int str = cs.Strength;
            Assert.True(new PotionParameter(PotionParameter.CustomPotionIDs.RemoveNegativeEnergy, 1).UseItem(cs, rnd, null));
            Assert.Equal(str + 5, cs.Strength);

            // 耐性と強化の薬はキャンプでは使えない
            Assert.True(new PotionParameter(PotionParameter.CustomPotionIDs.RemoveStone, 1).IsUsableCamp);
            Assert.False(new PotionParameter(PotionParameter.CustomPotionIDs.EnhanceAttack, 1).IsUsableCamp);
            Assert.True(new PotionParameter(PotionParameter.CustomPotionIDs.EnhanceAttack, 1).IsUsableFight);
        }

        [Fact]
        public void RemoveConditionSpellCuresAndSpendsAUse()
        {
            CharStatus priest = Chars.Make("p", BaseParameter.Races.Human, CharStatus.Classes.Priest);
            priest.BaseParam.Spiritual = 100;
            priest.Skills.SetSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditions, priest);
            priest.Recovery();
            CharStatus blind = Chars.Make("b", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
            CharGroup grp = Chars.Party(priest, blind);
            ConditionParamBlindness.SetBlindness(blind, 5);
            Assert.True(ConditionParamBlindness.IsBlindness(blind));

            // The learned spell is cast to SkillParamMagic to reach RemainsUses and UseMagic.
            SkillParamMagic m = (SkillParamMagic)priest.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditions);
            int uses = m.RemainsUses;
            RpgLogger log = new RpgLogger();
            // Cast on the blind party member with an empty enemy party; success, the cure, one
            // spent use and the log line are all checked.
            Assert.True(m.UseMagic(priest, blind, grp, Chars.Party(), new Random(1), log));
            Assert.False(ConditionParamBlindness.IsBlindness(blind));
            Assert.Equal(uses - 1, m.RemainsUses);
            Assert.Contains("目が治った", log.OutputString());
        }

        [Fact]
        public void FightRoundsEndInAWinWithItsReward()
        {
            CharStatus a = Chars.Make("a", BaseParameter.Races.Minotaur, CharStatus.Classes.Fighter);
            CharStatus b = Chars.Make("b", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
            foreach (CharStatus cs in new[] { a, b })
            {
                // Strength, Dexterity and Vitality of 200, then Recovery, before the fight; the
                // test expects this party to win within the turn cap.
                cs.BaseParam.Strength = cs.BaseParam.Dexterity = cs.BaseParam.Vitality = 200;
                cs.Recovery();
            }
            CharGroup my = Chars.Party(a, b);
            // One seeded Random drives both enemy creation and the fight.
            Random rnd = new Random(5);
            CharGroup en = new EnemyGroupFactory(rnd).Kobolds();
            FightTask ft = new FightTask();
            RpgLogger log = new RpgLogger();
            ft.Init(my, en, rnd, log);

            // SceneEnemy の「戦闘開始」と同じ手順でターンを進める
            int turns = 0;
            // The 30-turn cap stops a stalled fight from looping forever; JudgeWin is asserted
            // afterwards, so reaching the cap fails the test.
            while (!ft.JudgeWin() && turns < 30)
            {
                Assert.False(ft.JudgeLose());
                // Each turn, both groups pick their actions, PrepareFight returns how many actions
                // to run, FightOne runs them by index and UpdateTurn ends the turn.
                my.UpdateEnemyControlAction(rnd);
                en.UpdateEnemyControlAction(rnd);
                int n = ft.PrepareFight();
                for (int i = 0; i < n; i++) ft.FightOne(i);
                ft.UpdateTurn();
                turns++;
            }
            Assert.True(ft.JudgeWin());
            // The reward is computed from the party's highest level; experience must be positive,
            // while gold may be zero.
            FightReward r = en.GetReward(my.MaxCharLevel, rnd);
            Assert.True(r.GivesExp > 0);
            Assert.True(r.GivesGold >= 0);
        }

        [Fact]
        public void HeavyArmorCapsAgilityAndDexterityAndTheLeftHandAttacksWithItsOwnWeapon()
        {
            CharStatus cs = Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
            // High values give the plate armor something to lower; agl and dex keep the values
            // without armor.
            cs.BaseParam.Agility = 160;
            cs.BaseParam.Dexterity = 190;
            int agl = cs.Agility, dex = cs.Dexterity;
            cs.ArmorParame = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.PlateArmor, ArmorParameter.QualityTypes.Normal);
            // Armor lowers Agility and Dexterity below the earlier values but not under AglLimit
            // and DexLimit.
            Assert.InRange(cs.Agility, cs.AglLimit, agl - 1);
            Assert.InRange(cs.Dexterity, cs.DexLimit, dex - 1);

            // 二刀流の左手は左手の武器の命中補正で攻撃する
            cs.Skills.SetSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, cs);
            WeaponParameter left = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.ShortSword, WeaponParameter.QualityTypes.Cheap,
                WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
            cs.WeaponParamLeft = left;
            // The skill must count as enabled with the left weapon held before the left-hand
            // attack is read.
            Assert.True(SkillParamCFTwoWeaponFighting.IsEnableSkill(cs));
            int atk = AttackParameter.GetAttackTWFLeft(cs);
            // Raising the left weapon's AttackHit by 7 must raise the left-hand attack by exactly
            // 7, so the value follows that weapon.
            left.AttackHit += 7;
            Assert.Equal(atk + 7, AttackParameter.GetAttackTWFLeft(cs));
        }

        [Fact]
        public void GroupCharmTriesEveryEnemy()
        {
            CharStatus wiz = Chars.Make("w", BaseParameter.Races.Human, CharStatus.Classes.Wizard);
            wiz.BaseParam.Intelligence = 200;
            wiz.Skills.SetSkill(SkillParameter.SkillKinds.Wmgk_CharmAll, wiz);
            wiz.Recovery();
            CharGroup en = new EnemyGroupFactory().Kobolds();
            // At least two kobolds are needed so one can resist while the rest are charmed.
            Assert.True(en.Members.Count > 1);
            foreach (CharStatus e in en.Members) e.BaseParam.Intelligence = 1;
            // Only the first enemy matches the caster's Intelligence of 200, and the rest drop to
            // 1. The log must show the first resisting and each of the others charmed, so the
            // spell tried every enemy.
            en.Members[0].BaseParam.Intelligence = 200;
            SkillParamMagic m = (SkillParamMagic)wiz.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_CharmAll);
            RpgLogger log = new RpgLogger();
            // The target is null, and the assertions show the spell reaches the members of the
            // enemy group.
            Assert.True(m.UseMagic(wiz, null, Chars.Party(wiz), en, new Random(1), log));
            string s = log.OutputString();
            Assert.Contains(en.Members[0].CharName + "には効かなかった", s);
            Assert.All(en.Members.Skip(1), e => Assert.Contains(e.CharName + "は魅了された", s));
        }

        [Fact]
        public void MagicResistRisesEveryThirdLevelOfFighterAndThief()
        {
            foreach (CharStatus.Classes cls in new[] { CharStatus.Classes.Fighter, CharStatus.Classes.Thief })
            {
                CharStatus cs = Chars.Make("c", BaseParameter.Races.Human, cls);
                cs.Skills.SetSkill(SkillParameter.SkillKinds.CC_MagicResist, cs);
                // Both class levels are set to 8, so the check holds whichever of the two classes
                // the character has.
                cs.FighterLevel = cs.ThiefLevel = 8;
                // The returned skills must include CC_MagicResist at level 8 for both Fighter and
                // Thief.
                Assert.Contains(SkillParameter.SkillKinds.CC_MagicResist, CharSkills.AutoLevelUpClassSkill(cs));
            }
        }

        [Fact]
        public void PlayerDataKeepsCharsItemsPotionsAndQuestItems()
        {
            PlayerData pd = new PlayerData();
            // Create is called on both the source and the target; Read then fills the second from
            // the stream.
            pd.Create();
            CharStatus cs = Chars.Make("保存", BaseParameter.Races.Dwarf, CharStatus.Classes.Fighter);
            cs.BaggageItems.Add(new PotionParameter(PotionParameter.CustomPotionIDs.Heal, 4));
            pd.PlayerChars.Add(cs);
            pd.PlayerGold = 1234;
            pd.PlayerItems.Add(new JewelryParameter(77));
            pd.PlayerItems.Add(new PotionParameter(PotionParameter.CustomPotionIDs.ResistCold, 2));
            pd.PlayerItems.Add(WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.LongSword, WeaponParameter.QualityTypes.Quality,
                WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing));
            pd.PlayerItems.Add(ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.ChainMail, ArmorParameter.QualityTypes.Normal,
                ArmorParameter.ArmorAnnexTypes.Nothing, ArmorParameter.ArmorAnnexTypes.Nothing));
            pd.PlayerItems.Add(ShieldParameter.CreateShield(ShieldParameter.ShieldKinds.Large, ShieldParameter.QualityTypes.Normal,
                ShieldParameter.ShieldAnnexTypes.Nothing, ShieldParameter.ShieldAnnexTypes.Nothing));
            pd.PlayerItems.Add(WeaponParamCustom.CreateSlimeSlayer());
            pd.PlayerItems.Add(ArmorParamCustom.CreateHideRobe());
            pd.PlayerItems.Add(ShieldParamCustom.CreateEyeGuardSShield());
            pd.QuestItems.Add(new RpgQuestItem((int)RpgQuestItem.QuestID.BlueKey));

            // Write, then rewind, so Read starts at the first byte written.
            MemoryStream ms = new MemoryStream();
            pd.Write(new BinaryWriter(ms));
            ms.Position = 0;
            PlayerData back = new PlayerData();
            back.Create();
            back.Read(new BinaryReader(ms));

            Assert.Equal(1234, back.PlayerGold);
            CharStatus cb = Assert.Single(back.PlayerChars);
            Assert.Equal("保存", cb.CharName);
            Assert.Equal(BaseParameter.Races.Dwarf, cb.BaseParam.Race);
            Assert.Equal(CharStatus.Classes.Fighter, cb.CurrentClass);
            // Skill keys, baggage names and the main weapon's name show the character came back
            // intact; reading cs.WeaponParamMain.ItemName needs Chars.Make to have given the
            // fighter a main weapon.
            Assert.Equal(cs.Skills.SkillList.Keys, cb.Skills.SkillList.Keys);
            Assert.Equal(cs.BaggageItems.Select(i => i.ItemName), cb.BaggageItems.Select(i => i.ItemName));
            Assert.Equal(cs.WeaponParamMain.ItemName, cb.WeaponParamMain.ItemName);
            // Items are compared in order by runtime type, name and price, so each custom item
            // must come back as its own subclass.
            Assert.Equal(pd.PlayerItems.Select(i => i.GetType()), back.PlayerItems.Select(i => i.GetType()));
            Assert.Equal(pd.PlayerItems.Select(i => i.ItemName), back.PlayerItems.Select(i => i.ItemName));
            Assert.Equal(pd.PlayerItems.Select(i => i.Price), back.PlayerItems.Select(i => i.Price));
            // 薬の名前は種類と強さから作られる
            Assert.Equal("耐冷薬2", Assert.IsType<PotionParameter>(back.PlayerItems[1]).ItemName);
            Assert.Equal("青い鍵", Assert.Single(back.QuestItems).ItemName);
        }
    }

    /// <summary>
    /// 敵グループ(SceneEnemyと同じくEnemyGroupで作る)
    /// </summary>
    public class EnemyGroupFactory
    {
        /// <summary>
        /// One EnemyGroup per factory; every group it makes draws on the Random given to Init.
        /// </summary>
        readonly EnemyGroup builder = new EnemyGroup();

        public EnemyGroupFactory(Random rnd = null)
        {
            // Without a Random, seed 1 is used, so the groups come out the same on each run.
            builder.Init(rnd ?? new Random(1));
        }

        public CharGroup Kobolds()
        {
            return builder.CreateKoboldGp(1, 2);
        }
    }
}
