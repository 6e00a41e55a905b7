/*
 * Drives the character menu end to end. Each test picks a party member in CharMenuForm, presses
 * one of its buttons and scripts the dialog that opens. It then checks the CharStatus objects, the
 * storehouse list and the unexpected dialogs the driver reports. The helper menu builds the
 * script: its first step works the menu form itself, and the test's own steps follow for the
 * dialogs opened in turn. fighter, priest, chars and souko are shared between the script and the
 * assertions. xUnit creates a new instance for every test, so these fields start fresh in each
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RpgGUIs;
using RpgParameters;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// 酒場 -> キャラクタを調べる (CharMenuForm) のボタンから開くダイアログ
    /// </summary>
    public class CharMenuDialogTests
    {
        readonly CharStatus fighter = Chars.Make("戦士", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
        readonly CharStatus priest = Chars.Make("僧侶", BaseParameter.Races.Dwarf, CharStatus.Classes.Priest);
        /// <summary>
        /// Storehouse handed to the menu; ItemSelectForm moves items into it, so tests read it
        /// after the dialogs close.
        /// </summary>
        readonly List<ItemParameter> souko = new List<ItemParameter>();
        /// <summary>
        /// Handed to Setup and written back by the menu: after a level-up chars[0] holds a new
        /// CharStatus, so later checks must read the list, not the fighter field.
        /// </summary>
        List<CharStatus> chars;

        public CharMenuDialogTests()
        {
            chars = new List<CharStatus> { fighter, priest };
        }

        // CharMenuForm で index のキャラを選び、ボタンを押して開いたダイアログを steps で操作する
        List<string> menu(int index, string button, params Action<Form>[] steps)
        {
            // Step one always acts on CharMenuForm itself: select the character at index and press
            // the button. buttonClose comes after the button in the same step, which ends
            // ShowDialog once the sub-dialog has been handled.
            List<Action<Form>> all = new List<Action<Form>>();
            all.Add(f =>
            {
                DialogDriver.Find<ListBox>(f, "listBox1").SelectedIndex = index;
                DialogDriver.Click(f, button);
                DialogDriver.Click(f, "buttonClose");
            });
            all.AddRange(steps);
            using (CharMenuForm form = new CharMenuForm())
            using (DialogDriver d = new DialogDriver(all.ToArray()))
            {
                form.Setup(chars, souko, 3);
                form.ShowDialog();
                // Every scripted step must have been used; a leftover step means an expected
                // dialog never opened.
                Assert.Equal(0, d.Remaining);
                // Dialogs that no step handled are returned for the test to judge, such as the
                // message box raised by a refused action.
                return d.Unexpected;
            }
        }

        [Fact]
        public void LevelUpButtonRaisesTheClassLevelStatsAndSkills()
        {
            // 150 exp is enough for one level; the assertions below show 125 is spent, leaving 150
            // - 125 = 25.
            fighter.CharExp = 150;
            int str = fighter.BaseParam.Strength;
            List<string> bad = menu(0, "buttonLvlup",
                f =>
                {
                    Assert.IsType<LevelUpStatusForm>(f);
                    // The stat dialog comes first; setting numStr to 10 shows up afterwards as
                    // Strength + 10.
                    DialogDriver.Find<NumericUpDown>(f, "numStr").Value = 10;
                    DialogDriver.Click(f, "buttonOk");
                },
                f => DialogDriver.Click(f, "buttonOk"),                 // LevelUpAutoForm
                f =>
                {
                    // 戦士の技を1つ選ぶ
                    DialogDriver.Find<CheckedListBox>(f, "checkedListBoxSkills").SetItemChecked(0, true);
                    DialogDriver.Click(f, "buttonOk");
                });
            Assert.Empty(bad);
            CharStatus up = chars[0];
            Assert.NotSame(fighter, up);
            // FighterLevel 2 means the class level rose from 1, and HP is refilled to the new
            // maximum.
            Assert.Equal(2, up.FighterLevel);
            Assert.Equal(str + 10, up.BaseParam.Strength);
            Assert.Equal(25, up.CharExp);
            Assert.Equal(up.MaxHitPoint, up.HitPoint);

            // 経験値が足りなければ上がらない
            bad = menu(0, "buttonLvlup", f => f.DialogResult = DialogResult.OK);
            // With 25 exp left, the single step dismisses whatever dialog opens by setting
            // DialogResult; the level stays at 2 and the returned list is not checked.
            Assert.Equal(2, chars[0].CharLevel);
        }

        [Fact]
        public void EquipFormEquipsFromTheBaggageAsCharStatusAllows()
        {
            WeaponParameter sword = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.LongSword,
                WeaponParameter.QualityTypes.Cheap, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
            fighter.BaggageItems.Add(sword);
            // The priest gets a clone so each character owns a separate instance; the fighter
            // assertion relies on the very object being equipped.
            priest.BaggageItems.Add(sword.Clone() as ItemParameter);
            menu(0, "buttonEquip", f =>
            {
                Assert.IsType<EquipForm>(f);
                DialogDriver.Find<ListBox>(f, "listBoxItems").SelectedItem = sword;
                DialogDriver.Click(f, "buttonEquip");
                Assert.Contains(sword.ItemName, DialogDriver.Find<Label>(f, "labelEquip").Text);
                DialogDriver.Click(f, "buttonClose");
            });
            // Assert.Same: EquipForm equips the baggage instance itself, not a copy.
            Assert.Same(sword, fighter.WeaponParamMain);

            // 僧侶は長剣を装備できない
            List<string> bad = menu(1, "buttonEquip", f =>
            {
                // The clone is the last entry in the priest's baggage, so it is picked by index.
                DialogDriver.Find<ListBox>(f, "listBoxItems").SelectedIndex = priest.BaggageItems.Count - 1;
                DialogDriver.Click(f, "buttonEquip");
                DialogDriver.Click(f, "buttonClose");
            });
            Assert.Contains(bad, s => s.StartsWith("MessageBoxForm"));   // 「装備できません」
            // The null-conditional covers a priest with no main weapon, since null is also not
            // LongSword.
            Assert.NotEqual(WeaponParameter.WeaponKinds.LongSword, priest.WeaponParamMain?.WeaponKind);
        }

        [Fact]
        public void ItemsMoveBetweenBaggageStorehouseAndCharacters()
        {
            JewelryParameter gem = new JewelryParameter(50);
            fighter.BaggageItems.Add(gem);
            List<string> bad = menu(0, "buttonItem", f =>
            {
                Assert.IsType<ItemSelectForm>(f);
                ListBox lb = DialogDriver.Find<ListBox>(f, "listBoxBaggage");
                lb.SelectedItem = gem;
                DialogDriver.Click(f, "buttonToSouko");
                // 装備中は倉庫へ移せない
                lb.SelectedItem = fighter.WeaponParamMain;
                DialogDriver.Click(f, "buttonToSouko");
                DialogDriver.Click(f, "buttonClose");
            });
            // souko started empty, so it must now hold exactly the gem; the refused move of the
            // equipped weapon added nothing.
            Assert.Equal(new ItemParameter[] { gem }, souko);
            Assert.DoesNotContain(gem, fighter.BaggageItems);
            Assert.Contains(bad, s => s.StartsWith("MessageBoxForm"));   // 「装備中のため移せません」

            ItemParameter heal = new PotionParameter(PotionParameter.CustomPotionIDs.Heal, 1);
            fighter.BaggageItems.Add(heal);
            // The two assertions below show that buttonToRight moves the selected item from the
            // fighter at index 0 to the priest.
            menu(0, "buttonTrade", f =>
            {
                Assert.IsType<ItemTradeForm>(f);
                DialogDriver.Find<ListBox>(f, "listBoxFrom").SelectedItem = heal;
                DialogDriver.Click(f, "buttonToRight");
                DialogDriver.Click(f, "buttonClose");
            });
            Assert.DoesNotContain(heal, fighter.BaggageItems);
            Assert.Contains(heal, priest.BaggageItems);
        }

        [Fact]
        public void RenameRefusesATakenNameAndClassChangeTakesAnotherClass()
        {
            List<string> bad = menu(0, "buttonRename", f =>
            {
                Assert.IsType<RenameForm>(f);
                TextBox tb = DialogDriver.Find<TextBox>(f, "textBoxName");
                // The priest already has this name, so OK is refused and DialogResult stays None,
                // which keeps the dialog open for a second try.
                tb.Text = "僧侶";
                DialogDriver.Click(f, "buttonOk");
                Assert.Equal(DialogResult.None, f.DialogResult);
                tb.Text = "騎士";
                DialogDriver.Click(f, "buttonOk");
            });
            // Exactly one unexpected dialog is expected: the refusal for the taken name.
            Assert.Single(bad);
            Assert.Equal("騎士", fighter.CharName);

            menu(0, "buttonClassChg", f =>
            {
                Assert.IsType<ClassChangeForm>(f);
                ComboBox cb = DialogDriver.Find<ComboBox>(f, "comboBoxClass");
                // Three classes are offered, and the checks below confirm index 0 is Thief.
                Assert.Equal(3, cb.Items.Count);
                cb.SelectedIndex = 0;   // 盗賊
                DialogDriver.Click(f, "buttonOk");
            });
            Assert.Equal(CharStatus.Classes.Thief, fighter.CurrentClass);
            // Changing class leaves FighterLevel at 1.
            Assert.Equal(1, fighter.FighterLevel);
        }

        [Fact]
        public void PreparedSpellsAreTheCheckedOnesUpToTheMaximum()
        {
            // With room for 2 spells, checking all 3 must be refused.
            priest.CharMagics.MaxMagicNum = 2;
            List<string> bad = menu(1, "buttonMagic", f =>
            {
                Assert.IsType<PrepareMagicForm>(f);
                CheckedListBox lb = DialogDriver.Find<CheckedListBox>(f, "checkedListBoxMagic");
                Assert.Equal(3, lb.Items.Count);
                for (int i = 0; i < lb.Items.Count; i++) lb.SetItemChecked(i, true);
                DialogDriver.Click(f, "buttonOk");
                Assert.Equal(DialogResult.None, f.DialogResult);
                // Unchecking item 1 leaves items 0 and 2, which become SetMagics in list order:
                // Cure1 then EnhanceDefense.
                lb.SetItemChecked(1, false);
                DialogDriver.Click(f, "buttonOk");
            });
            // The only unexpected dialog is the refusal of the over-limit selection.
            Assert.Single(bad);
            Assert.Equal(new[] { SkillParameter.SkillKinds.Pmgk_Cure1, SkillParameter.SkillKinds.Pmgk_EnhanceDefense },
                priest.CharMagics.SetMagics.ToArray());
        }

        [Fact]
        public void StatusFormShowsTheCharacter()
        {
            menu(1, "buttonStatus", f =>
            {
                // The status text must include the name, the race, HP in the form "HP : current /
                // max" and a learned spell name.
                string text = DialogDriver.Find<TextBox>(f, "textBoxDetails").Text;
                Assert.Contains("僧侶", text);
                Assert.Contains("ドワーフ", text);
                Assert.Contains("HP : " + priest.HitPoint + " / " + priest.MaxHitPoint, text);
                Assert.Contains("キュア1", text);
                DialogDriver.Click(f, "buttonClose");
            });
        }
    }
}
