/*
 * Covers character creation and deletion in the tavern and choosing the tower party, all started
 * from SceneVillage keys with each dialog answered by a DialogDriver handler. Handlers are
 * consumed in dialog order, and a message box opened by a button click inside a handler takes the
 * next handler at that moment. Village builds a started village scene on a Canvas for a given
 * PlayerData, and Tavern turns a tavern item number into the key presses that open it. After the
 * dialogs close, the tests check PlayerData directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgGUIs;
using RpgParameters;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// 酒場と塔の入口のダイアログ(SceneVillageとCharMenuFormから開く)
    /// </summary>
    public class TavernDialogTests
    {
        static SceneVillage Village(Canvas c, PlayerData pd)
        {
            SceneVillage v = new SceneVillage();
            // The fixed seed keeps the scene's random choices the same in every run.
            v.Init(c.G, new Random(1), c.Ds, null);
            v.ref_pd = pd;
            v.Start();
            return v;
        }

        static PlayerData NewPlayer()
        {
            PlayerData pd = new PlayerData();
            pd.Create();
            return pd;
        }

        // 村 -> 酒場 -> n番目の項目
        static void Tavern(SceneVillage v, int item)
        {
            // Down and Return open the tavern from the village menu; then item + 1 Downs reach the
            // item, so item 0 takes one Down and item 2 takes three.
            v.InputKey(Keys.Down);
            v.InputKey(Keys.Return);
            for (int i = 0; i <= item; i++) v.InputKey(Keys.Down);
            v.InputKey(Keys.Return);
        }

        [Fact]
        public void CharacterIsCreatedThroughTheTavernDialogs()
        {
            using (Canvas c = new Canvas())
            {
                PlayerData pd = NewPlayer();
                SceneVillage v = Village(c, pd);
                // picked is overwritten in the fourth handler with the skill actually chosen.
                SkillParameter.SkillKinds picked = SkillParameter.SkillKinds.WpDagger;
                using (DialogDriver d = new DialogDriver(
                    f =>
                    {
                        Assert.IsType<CreateCharForm>(f);
                        DialogDriver.Find<TextBox>(f, "textBoxName").Text = "ガッツ";
                        // Index 3 in the race list and index 0 in the class list give a Minotaur
                        // Fighter.
                        DialogDriver.Find<ComboBox>(f, "comboBoxRace").SelectedIndex = 3;   // ミノタウロス
                        DialogDriver.Find<ComboBox>(f, "comboBoxClass").SelectedIndex = 0;  // 戦士
                        DialogDriver.Click(f, "buttonOk");
                    },
                    f =>
                    {
                        Assert.IsType<LevelUpStatusForm>(f);
                        DialogDriver.Find<NumericUpDown>(f, "numStr").Value = 5;
                        DialogDriver.Find<NumericUpDown>(f, "numVit").Value = 3;
                        DialogDriver.Click(f, "buttonOk");
                    },
                    f =>
                    {
                        Assert.IsType<LevelUpAutoForm>(f);
                        Assert.True(DialogDriver.Find<ListBox>(f, "listBoxSkills").Items.Count > 0);
                        DialogDriver.Click(f, "buttonOk");
                    },
                    f =>
                    {
                        Assert.IsType<LevelUpSkillForm>(f);
                        CheckedListBox lb = DialogDriver.Find<CheckedListBox>(f, "checkedListBoxSkills");
                        // 選べるのは1個まで
                        lb.SetItemChecked(0, true);
                        // With two skills checked, OK opens the refusal message, answered by the
                        // fifth handler, and the form stays open with DialogResult None.
                        lb.SetItemChecked(1, true);
                        DialogDriver.Click(f, "buttonOk");
                        Assert.Equal(DialogResult.None, f.DialogResult);
                        lb.SetItemChecked(1, false);
                        // With only the first item checked, exactly one selected skill is returned
                        // and recorded for the final check.
                        picked = Assert.Single(((LevelUpSkillForm)f).GetSelectedSkills());
                        DialogDriver.Click(f, "buttonOk");
                    },
                    f => f.DialogResult = DialogResult.OK))   // 「1個まで選んでください」
                {
                    Tavern(v, 0);
                    Assert.Empty(d.Unexpected);
                    Assert.Equal(0, d.Remaining);
                }

                CharStatus cs = Assert.Single(pd.PlayerChars);
                Assert.Equal("ガッツ", cs.CharName);
                Assert.Equal(BaseParameter.Races.Minotaur, cs.BaseParam.Race);
                Assert.Equal(CharStatus.Classes.Fighter, cs.CurrentClass);
                Assert.Equal(1, cs.CharLevel);
                BaseParameter mino = BaseParameter.CreateMinotaur();
                // Only the points given in the status form are added to the Minotaur base values:
                // 5 to Strength and 3 to Vitality, with Agility unchanged.
                Assert.Equal(mino.Strength + 5, cs.BaseParam.Strength);
                Assert.Equal(mino.Vitality + 3, cs.BaseParam.Vitality);
                Assert.Equal(mino.Agility, cs.BaseParam.Agility);
                // A new Fighter starts with a short sword, cloth armour, a shield, three baggage
                // items and full HP.
                Assert.Equal(WeaponParameter.WeaponKinds.ShortSword, cs.WeaponParamMain.WeaponKind);
                Assert.Equal(ArmorParameter.ArmorKinds.ClothArmor, cs.ArmorParame.ArmorKind);
                Assert.NotNull(cs.ShieldParam);
                Assert.Equal(3, cs.BaggageItems.Count);
                Assert.Equal(cs.MaxHitPoint, cs.HitPoint);
                Assert.True(cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.WpShortSword));
                // 選んだ技はレベルが上がっている
                Assert.Equal(2, ((SkillParamLearningLevel)cs.Skills.GetLearnedSkill(picked)).SkillLevel);
            }
        }

        /// <summary>
        /// A name already in use is refused with a message, answered by the second handler, and
        /// Cancel then closes the form without adding anyone.
        /// </summary>
        [Fact]
        public void CreationCancelledOrWithTakenNameLeavesTheListAlone()
        {
            using (Canvas c = new Canvas())
            {
                PlayerData pd = NewPlayer();
                pd.PlayerChars.Add(Chars.Make("ガッツ", BaseParameter.Races.Human, CharStatus.Classes.Fighter));
                SceneVillage v = Village(c, pd);
                using (DialogDriver d = new DialogDriver(
                    f =>
                    {
                        // 同じ名前は断られる
                        DialogDriver.Find<TextBox>(f, "textBoxName").Text = "ガッツ";
                        DialogDriver.Click(f, "buttonOk");
                        Assert.Equal(DialogResult.None, f.DialogResult);
                        DialogDriver.Click(f, "buttonCancel");
                    },
                    f => f.DialogResult = DialogResult.OK))    // 「同じ名前のキャラクタがいます」
                {
                    Tavern(v, 0);
                    Assert.Equal(0, d.Remaining);
                }
                Assert.Single(pd.PlayerChars);
            }
        }

        /// <summary>
        /// Deletes the third of three characters in the tavern, returns to the village and enters
        /// the tower with the second one.
        /// </summary>
        [Fact]
        public void CharacterIsDeletedAndPartyIsChosenForTheTower()
        {
            using (Canvas c = new Canvas())
            {
                PlayerData pd = NewPlayer();
                CharStatus a = Chars.Make("A", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
                CharStatus b = Chars.Make("B", BaseParameter.Races.Elf, CharStatus.Classes.Wizard);
                CharStatus x = Chars.Make("X", BaseParameter.Races.Dwarf, CharStatus.Classes.Priest);
                pd.PlayerChars.AddRange(new[] { a, b, x });
                SceneVillage v = Village(c, pd);
                using (DialogDriver d = new DialogDriver(f =>
                {
                    Assert.IsType<DeleteCharForm>(f);
                    // Index 2 is X, so A and B must remain in their original order.
                    DialogDriver.Find<ListBox>(f, "listBoxChars").SelectedIndex = 2;
                    DialogDriver.Click(f, "buttonDelete");
                    DialogDriver.Click(f, "buttonClose");
                }))
                {
                    Tavern(v, 2);
                    Assert.Equal(0, d.Remaining);
                }
                Assert.Equal(new[] { a, b }, pd.PlayerChars);

                // 酒場から「戻る」で村へ、そして「塔に入る」
                v.InputKey(Keys.Down);
                v.InputKey(Keys.Return);
                bool entered = false;
                v.SceneBackFunc = () => entered = true;
                using (DialogDriver d = new DialogDriver(f =>
                {
                    CheckedListBox lb = DialogDriver.Find<CheckedListBox>(f, "checkedListBoxChars");
                    // Index 1 of the remaining list is B.
                    lb.SetItemChecked(1, true);
                    DialogDriver.Click(f, "buttonOk");
                }))
                {
                    // Two Downs from where the cursor rests after the tavern, then Return, choose
                    // entering the tower, which opens the party dialog and then calls
                    // SceneBackFunc.
                    v.InputKey(Keys.Down);
                    v.InputKey(Keys.Down);
                    v.InputKey(Keys.Return);
                    Assert.Equal(0, d.Remaining);
                }
                Assert.True(entered);
                Assert.Equal(new[] { b }, v.GroupMembers);
            }
        }
    }
}
