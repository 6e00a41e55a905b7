/*
 * Drives the village shop and the dungeon camp the way a player would, with WinForms dialogs
 * answered by DialogDriver handlers. Each handler takes one dialog in the order the dialogs open;
 * inside a handler the test sets list selections and clicks buttons by control name. Afterwards
 * the test checks the PlayerData or the characters for the gold, item and hit-point changes these
 * clicks made. Canvas supplies the graphics and drawing settings that every scene is initialised
 * with.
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
    /// 商店 (村の「商店」) とキャンプ (ダンジョンでEnter)
    /// </summary>
    public class ShopCampTests
    {
        /// <summary>
        /// Buys a potion and a weapon, sells the weapon back and opens the potion's details, then
        /// checks the storage list, the gold total and the details text.
        /// </summary>
        [Fact]
        public void ShopBuysSellsAndShowsItemDetails()
        {
            using (Canvas c = new Canvas())
            {
                PlayerData pd = new PlayerData();
                pd.Create();
                // The gold is fixed at 500 so the arithmetic in the final gold assertion can be
                // worked out exactly.
                pd.PlayerGold = 500;
                pd.PlayerChars.Add(Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter));
                SceneVillage v = new SceneVillage();
                v.Init(c.G, new Random(1), c.Ds, null);
                v.ref_pd = pd;
                v.Start();
                PotionParameter bought = null;
                string details = null;
                // The first handler gets the ShopForm; the second gets the PotionDetailsForm,
                // which opens while the first handler is still running, when it clicks
                // buttonShopItem.
                using (DialogDriver d = new DialogDriver(
                    f =>
                    {
                        Assert.IsType<ShopForm>(f);
                        ListBox shop = DialogDriver.Find<ListBox>(f, "listBoxShop");
                        ListBox souko = DialogDriver.Find<ListBox>(f, "listBoxSouko");
                        // 回復薬3 を買う
                        shop.SelectedItem = shop.Items.OfType<PotionParameter>().First(p => p.ItemName == "回復薬3");
                        DialogDriver.Click(f, "buttonBuy");
                        bought = (PotionParameter)souko.Items[0];
                        // The potion costs 180 here, so the label must show 320 right after the
                        // purchase.
                        Assert.Contains((500 - 180).ToString(), DialogDriver.Find<Label>(f, "labelGold").Text);
                        DialogDriver.Click(f, "buttonShopItem");          // 詳細
                        // 武器を買って売る
                        WeaponParameter w = shop.Items.OfType<WeaponParameter>().First();
                        shop.SelectedItem = w;
                        DialogDriver.Click(f, "buttonBuy");
                        // The potion bought first sits at index 0, so index 1 is the weapon just
                        // bought.
                        souko.SelectedIndex = 1;
                        DialogDriver.Click(f, "buttonSell");
                        // After the sale only the potion is left in storage.
                        Assert.Single(souko.Items);
                        DialogDriver.Click(f, "buttonOk");
                    },
                    f =>
                    {
                        Assert.IsType<PotionDetailsForm>(f);
                        details = DialogDriver.Find<TextBox>(f, "textBoxDetails").Text;
                        DialogDriver.Click(f, "buttonClose");
                    }))
                {
                    // Two Downs and Return pick the third village menu entry, which opens the
                    // shop; Return does not return until every dialog is closed.
                    v.InputKey(Keys.Down);
                    v.InputKey(Keys.Down);
                    v.InputKey(Keys.Return);
                    Assert.Empty(d.Unexpected);
                    Assert.Equal(0, d.Remaining);
                }
                Assert.Same(bought, Assert.Single(pd.PlayerItems));
                Assert.Equal("回復薬3", bought.ItemName);
                // A cheap dagger with no annexes is built only to read its price, which the test
                // uses as the price of the first weapon in the shop list.
                WeaponParameter sold = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Dagger, WeaponParameter.QualityTypes.Cheap,
                    WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
                // Buying costs the full price and selling returns half, rounded down by integer
                // division; with a price of 40, 500 - 180 - 40 + 20 = 300.
                Assert.Equal(500 - 180 - sold.Price + sold.Price / 2, pd.PlayerGold);
                Assert.Contains("回復薬3", details);
                Assert.Contains("HPを30", details);
            }
        }

        /// <summary>
        /// Builds the details form for a quality great sword and checks that the text holds its
        /// name, damage range and price in the form's own wording.
        /// </summary>
        [Fact]
        public void WeaponDetailsShowTheWeaponsFigures()
        {
            WeaponParameter w = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatSword, WeaponParameter.QualityTypes.Quality,
                WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
            using (WeaponDetailsForm f = new WeaponDetailsForm())
            {
                f.Init(w);
                string text = DialogDriver.Find<TextBox>(f, "textBoxDetails").Text;
                Assert.Contains("グレートソード", text);
                Assert.Contains("ダメージ : " + w.MinDamage + "～" + w.MaxDamage, text);
                Assert.Contains("価格 : " + w.Price + "G", text);
            }
        }

        /// <summary>
        /// Opens the camp in a two-member dungeon party, has the priest cast Cure on the wounded
        /// fighter and then has the fighter drink a healing potion.
        /// </summary>
        [Fact]
        public void CampCureSpellAndPotionHealTheParty()
        {
            using (Canvas c = new Canvas())
            using (Control view = new Control())
            {
                CharStatus fighter = Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
                CharStatus priest = Chars.Make("p", BaseParameter.Races.Human, CharStatus.Classes.Priest);
                // The spiritual value, the magic setup and Recovery come before RemainsUses is
                // read at 113, so the test counts uses from the state that holds when the camp
                // opens.
                priest.BaseParam.Spiritual = 80;
                priest.CharMagics.SetupMagic(priest, new List<SkillParameter> { priest.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_Cure1) });
                priest.Recovery();
                PotionParameter heal = new PotionParameter(PotionParameter.CustomPotionIDs.Heal, 5);
                fighter.BaggageItems.Add(heal);
                fighter.BaggageItems.Add(new PotionParameter(PotionParameter.CustomPotionIDs.EnhanceAttack, 1));
                PlayerData pd = new PlayerData();
                pd.Create();

                SceneDungeon dungeon = new SceneDungeon(view);
                dungeon.Init(c.G, new Random(1), c.Ds);
                dungeon.Reset(c.Bmp.Size);
                dungeon.SetGroup(pd, new List<CharStatus> { fighter, priest }, c.G, c.Bmp.Size);
                SkillParamMagic cure = (SkillParamMagic)priest.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_Cure1);
                int uses = cure.RemainsUses;
                int afterSpell = 0;
                using (DialogDriver d = new DialogDriver(f =>
                {
                    Assert.IsType<CampForm>(f);
                    ListBox members = DialogDriver.Find<ListBox>(f, "listBoxMembers");
                    ListBox use = DialogDriver.Find<ListBox>(f, "listBoxUse");
                    ComboBox target = DialogDriver.Find<ComboBox>(f, "comboBoxTarget");
                    // The fighter is set to 1 HP only once the camp is open, so each heal is
                    // measured from 1.
                    fighter.HitPoint = 1;
                    // Member 1 is the priest, whose use list must hold only the Cure spell.
                    members.SelectedIndex = 1;
                    Assert.Equal(new object[] { cure }, use.Items.Cast<object>());
                    use.SelectedIndex = 0;
                    // Target 0 is the first party member, the fighter.
                    target.SelectedIndex = 0;
                    DialogDriver.Click(f, "buttonUse");
                    afterSpell = fighter.HitPoint;
                    // 戦闘用の強化薬はキャンプでは出ない
                    members.SelectedIndex = 0;
                    // The enhance-attack potion is in the fighter's baggage too but must not be
                    // listed, so the list holds only the heal potion.
                    Assert.Equal(new object[] { heal }, use.Items.Cast<object>());
                    use.SelectedIndex = 0;
                    target.SelectedIndex = 0;
                    DialogDriver.Click(f, "buttonUse");
                    DialogDriver.Click(f, "buttonClose");
                }))
                {
                    // Return in the dungeon opens the camp and reports the key as handled.
                    Assert.True(dungeon.InputKey(Keys.Return));
                    Assert.Empty(d.Unexpected);
                    Assert.Equal(0, d.Remaining);
                }
                Assert.True(afterSpell > 1);
                Assert.Equal(uses - 1, cure.RemainsUses);
                // The potion either raised HP above the value after the spell or HP was already at
                // the maximum.
                Assert.True(fighter.HitPoint > afterSpell || fighter.HitPoint == fighter.MaxHitPoint);
                // Using the potion takes that exact object out of the baggage.
                Assert.DoesNotContain(heal, fighter.BaggageItems);
            }
        }
    }
}
