/*
 * Gives the scene tests shared setup: a drawing surface, ready-made characters and parties,
 * reflection access to private fields, and a driver for modal WinForms dialogs. DialogDriver ticks
 * on a WinForms timer every 30 ms while a dialog's message loop runs. On each tick it matches
 * every newly visible modal form with the next queued step, in the order the forms are found.
 * Forms with no step left, exceptions thrown by steps, and forms still open 20 seconds after the
 * last step are cancelled and recorded in Unexpected for the test to assert on. Chars builds
 * characters in the same order of calls as character creation in the village.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RDrpg;
using RpgParameters;

// WinForms のダイアログはひとつのスレッドで順に動かす
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RDrpg.Tests
{
    /// <summary>
    /// 開いたモーダルダイアログを、開いた順に人と同じように操作する
    /// </summary>
    public sealed class DialogDriver : IDisposable
    {
        /// <summary>
        /// One action per expected dialog, consumed front to back as new modal forms are
        /// discovered.
        /// </summary>
        readonly Queue<Action<Form>> steps;
        /// <summary>
        /// Forms already handled, so a dialog that stays open over several ticks gets only one
        /// step; also the set swept by the 20-second close.
        /// </summary>
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly Timer timer = new Timer();
        /// <summary>
        /// Set when a step is dequeued; the leftover-dialog timeout counts from here.
        /// </summary>
        DateTime last_step = DateTime.Now;
        /// <summary>
        /// Readable record of every dialog that had no step, every step exception and every dialog
        /// left open; tests expect it to be empty.
        /// </summary>
        public readonly List<string> Unexpected = new List<string>();

        public DialogDriver(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            // A WinForms timer ticks only while messages are pumped, which includes the loop of an
            // open modal dialog, so steps can run while a test is blocked inside ShowDialog.
            timer.Interval = 30;
            timer.Tick += onTick;
            timer.Start();
        }

        public int Remaining { get { return steps.Count; } }

        void onTick(object sender, EventArgs e)
        {
            // 予定の操作が終わっても開いたままのダイアログは、しばらくしたら閉じる
            if (steps.Count == 0 && (DateTime.Now - last_step).TotalSeconds > 20)
            {
                // Only forms still visible are cancelled, so a form closed on an earlier tick is
                // not recorded twice.
                foreach (Form f in seen.Where(x => x.Visible).ToList())
                {
                    Unexpected.Add("left open: " + f.GetType().Name);
                    f.DialogResult = DialogResult.Cancel;
                }
            }
            // Copied to a list because cancelling a form can change Application.OpenForms while it
            // is enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Non-modal or hidden forms are ignored; this driver reacts only to dialogs shown
                // with ShowDialog.
                if (!f.Visible || !f.Modal || seen.Contains(f)) continue;
                seen.Add(f);
                if (steps.Count == 0)
                {
                    // 予定にないダイアログ(メッセージボックスなど)は閉じて記録する
                    Unexpected.Add(f.GetType().Name + ":" + f.Text + ":" + string.Join("/", f.Controls.Cast<Control>().Select(c => c.Text)));
                    // Setting DialogResult on a modal form ends its ShowDialog, so the test's
                    // blocked call returns.
                    f.DialogResult = DialogResult.Cancel;
                    continue;
                }
                // ダイアログの中から開くダイアログも操作できるよう、タイマーの外で動かす
                Action<Form> step = steps.Dequeue();
                last_step = DateTime.Now;
                // The step is dequeued now, keeping the queue order, but runs later from the
                // form's message queue.
                f.BeginInvoke(new Action(() => run(step, f)));
            }
        }

        /// <summary>
        /// Runs one step for one form.
        /// </summary>
        void run(Action<Form> step, Form f)
        {
            try
            {
                step(f);
            }
            catch (Exception ex)
            {
                // 失敗したらダイアログを閉じてテストに返す
                Unexpected.Add(ex.ToString());
                // Closing the form here ensures a failing step does not leave the test blocked
                // inside ShowDialog.
                f.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            // Stops further ticks before disposal, so no step is matched to a dialog opened after
            // the test's block ends.
            timer.Stop();
            timer.Dispose();
        }

        public static T Find<T>(Form f, string name) where T : Control
        {
            // Searches all nested controls; Single throws when no control or more than one has the
            // name, and inside a step that exception lands in Unexpected.
            return (T)f.Controls.Find(name, true).Single();
        }

        public static void Click(Form f, string name)
        {
            Find<Button>(f, name).PerformClick();
        }
    }

    public static class Priv
    {
        /// <summary>
        /// Covers private, public, instance and static members in one lookup.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static;

        public static T Get<T>(object o, string name)
        {
            // Walks up the base types because a private field declared in a base class is not
            // returned by GetField on the derived type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, All);
                if (fi != null) return (T)fi.GetValue(o);
            }
            // Reached only when no type in the chain declares the field.
            throw new MissingFieldException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Looks only at the runtime type, unlike Get, so private methods of base classes are
            // not found.
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }
    }

    /// <summary>
    /// ゲームが使う描画設定とGraphics
    /// </summary>
    public sealed class Canvas : IDisposable
    {
        /// <summary>
        /// 640x480; the centring checks in the scene tests depend on this size.
        /// </summary>
        public readonly Bitmap Bmp = new Bitmap(640, 480);
        public readonly Graphics G;
        public readonly DrawSettings Ds = new DrawSettings();

        public Canvas()
        {
            // The Graphics draws into Bmp, so tests can read back pixels after a scene's Draw.
            G = Graphics.FromImage(Bmp);
            Ds.CreateGdi();
        }

        public void Dispose()
        {
            // The Graphics is released before the bitmap it draws on.
            G.Dispose();
            Bmp.Dispose();
            Ds.Dispose();
        }
    }

    public static class Chars
    {
        /// <summary>
        /// Runs before the first use of Chars, so the annex level lists exist before Make creates
        /// its weapon and before tests create armour after calling Make.
        /// </summary>
        static Chars()
        {
            WeaponParameter.CreateAnnexLevelList();
            ArmorParameter.CreateAnnexLevelList();
            ShieldParameter.CreateAnnexLevelList();
        }

        /// <summary>
        /// SceneVillage.createChar と同じ手順で作る(ダイアログの選択は初期値)
        /// </summary>
        public static CharStatus Make(string name, BaseParameter.Races race, CharStatus.Classes cls)
        {
            CharStatus cs = new CharStatus();
            cs.Skills.Create();
            cs.SetupCondition();
            cs.SetupAction();
            // Only the chosen class gets level 1; the other class levels keep their defaults.
            cs.CurrentClass = cls;
            switch (cls)
            {
                case CharStatus.Classes.Fighter: cs.FighterLevel = 1; break;
                case CharStatus.Classes.Thief: cs.ThiefLevel = 1; break;
                case CharStatus.Classes.Wizard: cs.WizardLevel = 1; break;
                case CharStatus.Classes.Priest: cs.PriestLevel = 1; break;
            }
            switch (race)
            {
                case BaseParameter.Races.Human: cs.BaseParam = BaseParameter.CreateHuman(); break;
                case BaseParameter.Races.Elf: cs.BaseParam = BaseParameter.CreateElf(); break;
                case BaseParameter.Races.Dwarf: cs.BaseParam = BaseParameter.CreateDwarf(); break;
                case BaseParameter.Races.Minotaur: cs.BaseParam = BaseParameter.CreateMinotaur(); break;
            }
            // Set after the race switch because the name lives on the newly created BaseParam.
            cs.BaseParam.CharName = name;
            // Automatic race skills are added before class skills; a null list means nothing to
            // learn.
            List<SkillParameter.SkillKinds> r = CharSkills.AutoNewLearningRaceSkill(cs);
            if (r != null) cs.Skills.SetSkills(r, cs);
            List<SkillParameter.SkillKinds> c = CharSkills.AutoNewLearningClassSkill(cs);
            if (c != null) cs.Skills.SetSkills(c, cs);
            // Where character creation lets the player choose, the first learnable skill is taken,
            // matching the dialog's default choice.
            List<SkillParameter.SkillKinds> rs = CharSkills.SelectLearnableRaceSkill(cs);
            if (rs != null && rs.Count > 0) cs.Skills.AddOrLevelupSkills(rs.GetRange(0, 1), cs);
            List<SkillParameter.SkillKinds> cl = CharSkills.SelectLearnableClassSkill(cs);
            if (cl != null && cl.Count > 0) cs.Skills.AddOrLevelupSkills(cl.GetRange(0, 1), cs);
            // Every character starts with a cheap short sword, added to baggage before it is
            // equipped.
            WeaponParameter w = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.ShortSword,
                WeaponParameter.QualityTypes.Cheap, WeaponParameter.WeaponAnnexTypes.Nothing, WeaponParameter.WeaponAnnexTypes.Nothing);
            cs.BaggageItems.Add(w);
            cs.Equip(w);
            cs.UpdateConditionAvailable();
            // Recovery is called after equipment and conditions are set; tests that raise stats
            // later call it again to refill HP.
            cs.Recovery();
            cs.SetupMagics();
            return cs;
        }

        public static CharGroup Party(params CharStatus[] members)
        {
            CharGroup g = new CharGroup();
            // The group is built from a copy of the given members, in argument order.
            g.Init(members.ToList());
            return g;
        }
    }
}
