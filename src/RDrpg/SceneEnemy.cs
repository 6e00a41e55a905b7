/*
 * Runs one battle encounter as a scene: Init builds every window once, then each Start builds an
 * enemy group from a map part (or at random), creates a FightTask for both groups and picks the
 * first window from the preemptive roll. The field curr_wnd is the scene's state. Draw, the key
 * handler and the mouse handlers all act on whichever window it points at, and the selection
 * handlers move it between the encounter menu, the fight menu, the character-selection chain, the
 * fight log and the message windows. Every path that leaves the scene sets fight_result before it
 * invokes SceneBackFunc, and FightResult exposes that value.
 */
using System;
using System.Collections.Generic;

namespace RDrpg
{
    /// <summary>
    /// Scene built on LanriNo.GfwSceneBase. It overrides Draw, DisplayResize, InputKey, MouseMove
    /// and MouseSelect, and all of them do nothing useful until Init has created the windows.
    /// </summary>
    public class SceneEnemy : LanriNo.GfwSceneBase
    {
        /// <summary>
        /// Won and Lost are set when the fight log runs out. Return is the default and is also set
        /// on retreat or escape. Through is set by sneaking past, and GameClear by winning on the
        /// map part whose FloorUid is "last".
        /// </summary>
        public enum FightResults
        {
            Won, Lost, Return, Through, GameClear
        }

        /// <summary>
        /// Player group handed to Start. The fight task, the action handlers and FightWin all
        /// change it: its actions, experience, gold and items.
        /// </summary>
        protected RpgParameters.CharGroup ref_mygrp;
        /// <summary>
        /// Map part cast in Start. It is null for a random encounter, and its FloorUid selects the
        /// special win handling in FightWin.
        /// </summary>
        protected DungeonMaps.MapPartEnemy ref_mp;

        /// <summary>
        /// Rebuilt on every Start and shared with fight_task, enemy_wnd and the target selection
        /// menus.
        /// </summary>
        protected RpgParameters.CharGroup enemy_grp;
        protected RpgParameters.FightTask fight_task;

        /// <summary>
        /// True only when Start's preemptive roll favours the party. The first "start fight" choice
        /// uses it up by setting the enemy group to do nothing, then clears it.
        /// </summary>
        protected bool is_preemptive;

        protected EnemyGroup enemy_builder;

        /// <summary>
        /// Stays Return unless a path below overwrites it, so leaving without a decision reports a
        /// retreat.
        /// </summary>
        protected FightResults fight_result = FightResults.Return;

        /// <summary>
        /// Current window. InputKey compares it by reference with each window field, so it must
        /// always point at one of the window fields below, or be null before Init.
        /// </summary>
        protected SydaLio.WndBase curr_wnd;

        protected SydaLio.WndTextSelect encounter_menu;
        /// <summary>
        /// Uid selects what Return does here: 1 plays a fight round with the party doing nothing,
        /// and 2 leaves the scene.
        /// </summary>
        protected SydaLio.WndTextCenter msg_wnd;

        protected EnemyFrame enemy_wnd;
        protected SydaLio.WndTextSelect fight_menu;
        /// <summary>
        /// A single window serves the whole chain of status, action, target, item, magic and
        /// equipment choices. Its Operation value records which step is active.
        /// </summary>
        protected CharSelectFrame select_char_menu;

        /// <summary>
        /// Plays out a fight round step by step. InputKey advances it until NextFight returns
        /// false.
        /// </summary>
        protected FightLogFrame log_wnd;
        /// <summary>
        /// Final message window after a win, a loss or a game clear. Return on it leaves the scene.
        /// </summary>
        protected SydaLio.WndTextCenterMultiLine msgs_wnd;

        protected System.Random ref_rnd;
        protected RpgParameters.RpgLogger rpg_logger;

        public SceneEnemy()
            : base()
            {
        }

        public FightResults FightResult { get { return this.fight_result; } }
        public DungeonMaps.MapPartEnemy RefMapPart { get { return this.ref_mp; } }

        /// <summary>
        /// Creates every window once and stores the shared random source. Each window gets its
        /// style from ds.GdiSet before RecalcLayout, the same order UpdateDrawSettings keeps. This
        /// must run before Start, because Start uses enemy_builder, enemy_wnd, the menus and
        /// ref_rnd.
        /// </summary>
        public void Init(System.Drawing.Graphics g, Random rnd, DrawSettings ds)
        {
            this.ref_rnd = rnd;
            this.enemy_builder = new EnemyGroup();
            this.enemy_builder.Init(rnd);

            // EncounterSelect maps the order of these AddItem calls to indexes 0, 1 and 2.
            // Reordering them changes what each choice does.
            this.encounter_menu = new SydaLio.WndTextSelect();
            this.encounter_menu.Title = "敵がいる";
            this.encounter_menu.AddContent("敵はまだ気づいていない");
            this.encounter_menu.AddItem("奇襲");
            this.encounter_menu.AddItem("戻る");
            this.encounter_menu.AddItem("気づかれないように進む");
            ds.GdiSet(this.encounter_menu);
            this.encounter_menu.WndRect = new System.Drawing.Rectangle(new System.Drawing.Point(10, 10), new System.Drawing.Size(100, 30));
            this.encounter_menu.RecalcLayout(g);

            this.msg_wnd = new SydaLio.WndTextCenter();
            ds.GdiSet(this.msg_wnd);

            this.enemy_wnd = new EnemyFrame();
            ds.GdiSet(this.enemy_wnd);
            this.enemy_wnd.RecalcLayout(g);

            // FightMenuSelect handles these five items as indexes 0 to 4 in this order, so adding
            // or moving an item means updating its switch.
            this.fight_menu = new SydaLio.WndTextSelect();
            this.fight_menu.Title = "戦闘選択";
            this.fight_menu.AddItem("ステータス表示");
            this.fight_menu.AddItem("行動選択");
            this.fight_menu.AddItem("戦闘開始");
            this.fight_menu.AddItem("逃げる");
            this.fight_menu.AddItem("敵ステータス表示");
            ds.GdiSet(this.fight_menu);
            this.fight_menu.WndRect = new System.Drawing.Rectangle(new System.Drawing.Point(10, 10), new System.Drawing.Size(100, 30));
            this.fight_menu.RecalcLayout(g);

            this.select_char_menu = new CharSelectFrame();
            this.select_char_menu.Title = "ステータス表示キャラ選択";
            ds.GdiSet(this.select_char_menu);
            this.select_char_menu.WndRect = new System.Drawing.Rectangle(new System.Drawing.Point(10, 10), new System.Drawing.Size(100, 30));
            this.select_char_menu.RecalcLayout(g);

            this.log_wnd = new FightLogFrame();
            ds.GdiSet(this.log_wnd);

            this.msgs_wnd = new SydaLio.WndTextCenterMultiLine();
            ds.GdiSet(this.msgs_wnd);

            // SelectIndex -1 means no item is chosen. Return then reaches EncounterSelect with -1,
            // which matches no case and does nothing.
            this.curr_wnd = this.encounter_menu;
            this.encounter_menu.SelectIndex = -1;
        }

        /// <summary>
        /// Reapplies the style to all six windows. Only the four windows that Init lays out get
        /// RecalcLayout again, since the log and message windows are never laid out here.
        /// </summary>
        public void UpdateDrawSettings(DrawSettings ds, System.Drawing.Graphics g)
        {
            ds.GdiSet(this.encounter_menu);
            this.encounter_menu.RecalcLayout(g);
            ds.GdiSet(this.enemy_wnd);
            this.enemy_wnd.RecalcLayout(g);
            ds.GdiSet(this.fight_menu);
            this.fight_menu.RecalcLayout(g);
            ds.GdiSet(this.select_char_menu);
            this.select_char_menu.RecalcLayout(g);

            ds.GdiSet(this.log_wnd);
            ds.GdiSet(this.msg_wnd);
            ds.GdiSet(this.msgs_wnd);
        }

        /// <summary>
        /// Resets the scene for one encounter, so the same object can run successive fights. Each
        /// fight gets a fresh logger with IsDetails off. floor is used only to pick a level for
        /// random or level-0 enemies.
        /// </summary>
        public void Start(RpgParameters.CharGroup grp, DungeonMaps.MapPart mp, int floor = 0)
        {
            this.ref_mygrp = grp;
            this.rpg_logger = new RpgParameters.RpgLogger();
            this.rpg_logger.IsDetails = false;

            // mp must be null or a MapPartEnemy, otherwise this cast throws before anything else
            // is reset.
            this.ref_mp = (DungeonMaps.MapPartEnemy)mp;
            this.fight_result = FightResults.Return;
            this.is_preemptive = false;
            // A null map part means a random encounter: floor goes straight to createRandomEnemy
            // as its level argument, without the Floor2Level conversion that createEnemy uses.
            if (mp == null)
            {
                this.createRandomEnemy(floor);
            }
            else if (!string.IsNullOrEmpty(mp.FloorUid))
            {
                this.createEnemy(floor);
            }
            else
            {
                this.createEnemy(floor);
            }

            // Must follow enemy group creation, because FightTask.Init receives enemy_grp and
            // would otherwise see the previous fight's group or null.
            this.fight_task = new RpgParameters.FightTask();
            this.fight_task.Init(this.ref_mygrp, this.enemy_grp, this.ref_rnd, this.rpg_logger);

            this.enemy_wnd.Init(this.enemy_grp);

            // Our preemptive opens the encounter menu (surprise attack, go back or sneak past).
            // Enemy preemptive shows a message with Uid 1, whose Return plays a round with the
            // party doing nothing. Any other result goes straight to the fight menu.
            switch (this.fight_task.JudgePreemptive())
            {
                case RpgParameters.FightTask.Preemptives.Our:
                    this.curr_wnd = this.encounter_menu;
                    this.encounter_menu.SelectIndex = -1;
                    this.is_preemptive = true;
                    break;

                case RpgParameters.FightTask.Preemptives.Enemy:
                    this.msg_wnd.MsgStr = "敵の奇襲";
                    this.msg_wnd.Uid = 1;
                    this.curr_wnd = this.msg_wnd;
                    break;

                default:
                    this.curr_wnd = this.fight_menu;
                    this.fight_menu.SelectIndex = -1;
                    break;
            }
        }

        /// <summary>
        /// Builds a random enemy group for the given level; used only when Start receives no map
        /// part.
        /// </summary>
        protected void createRandomEnemy(int lvl)
        {
            this.enemy_grp = this.enemy_builder.CreateEnemyGp(lvl);
        }

        /// <summary>
        /// Needs a non-null ref_mp. An EnemyLevel of 0 means "use the floor": for example
        /// EnemyLevel 0 on floor 3 builds at Floor2Level(3), while EnemyLevel 7 builds at 7
        /// whatever the floor. The map part's EnemyKinds value picks the builder method, and
        /// EnemyNumber is passed unchanged to each one.
        /// </summary>
        protected void createEnemy(int floor)
        {
            int lvl = this.ref_mp.EnemyLevel;
            if (lvl == 0)
            {
                lvl = EnemyGroup.Floor2Level(floor);
            }

            switch (this.ref_mp.EnemyData)
            {
                case DungeonMaps.MapPartEnemy.EnemyKinds.Slime:
                    this.enemy_grp = this.enemy_builder.CreateSlimeGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Kobold:
                    this.enemy_grp = this.enemy_builder.CreateKoboldGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Guardian:
                    this.enemy_grp = this.enemy_builder.CreateGuardianGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Adv:
                    this.enemy_grp = this.enemy_builder.CreateAdvGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.SlimePoison:
                    this.enemy_grp = this.enemy_builder.CreatePoisonSlimeGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.SlimeDirty:
                    this.enemy_grp = this.enemy_builder.CreateDirtySlimeGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.SlimeFlame:
                    this.enemy_grp = this.enemy_builder.CreateFlamingSlimeGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.SlimeBlack:
                    this.enemy_grp = this.enemy_builder.CreateBlackSlimeGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Zombie:
                    this.enemy_grp = this.enemy_builder.CreateZombieGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Skelton:
                    this.enemy_grp = this.enemy_builder.CreateSkeletonGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Ghost:
                    this.enemy_grp = this.enemy_builder.CreateGhostGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Undead:
                    this.enemy_grp = this.enemy_builder.CreateUndeadGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Troll:
                    this.enemy_grp = this.enemy_builder.CreateTrollGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.OgreFighter:
                    this.enemy_grp = this.enemy_builder.CreateOgreFighterGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.OgreGrp:
                    this.enemy_grp = this.enemy_builder.CreateOgreGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.GiantFighter:
                    this.enemy_grp = this.enemy_builder.CreateGiantFighterGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.GiantPriest:
                    this.enemy_grp = this.enemy_builder.CreateGiantShermanGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.GiantGrp:
                    this.enemy_grp = this.enemy_builder.CreateGiantGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.ClayGolemGrp:
                    this.enemy_grp = this.enemy_builder.CreateClayGolemGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Demon:
                    this.enemy_grp = this.enemy_builder.CreateDemonGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.GolemGrp:
                    this.enemy_grp = this.enemy_builder.CreateGolemGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.Troll2:
                    this.enemy_grp = this.enemy_builder.CreateGTrollGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                case DungeonMaps.MapPartEnemy.EnemyKinds.LasBoss:
                    this.enemy_grp = this.enemy_builder.CreateLastGp(lvl, this.ref_mp.EnemyNumber);
                    break;

                // Any kind not listed above falls back to the same builder as Adv.
                default:
                    this.enemy_grp = this.enemy_builder.CreateAdvGp(lvl, this.ref_mp.EnemyNumber);
                    break;
            }
        }

        /// <summary>
        /// Draws the enemy frame first on every frame as the backdrop, then the current window over
        /// it. Only the current window gets true as the second argument.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            if (this.curr_wnd == null)
            {
                return;
            }

            this.enemy_wnd.Draw(g, false);
            this.curr_wnd.Draw(g, true);
        }

        /// <summary>
        /// Recentres the two select menus and resets the enemy frame and character menu to their
        /// default spots. The log and message windows are not moved here. Always reports true.
        /// </summary>
        public override bool DisplayResize(System.Drawing.Size s)
        {
            this.encounter_menu.MoveCenter(s);
            this.enemy_wnd.MoveDefault(s);
            this.fight_menu.MoveCenter(s);
            this.select_char_menu.MoveDefault(s);
            return true;
        }

        /// <summary>
        /// Routes a key to the handler for the current window and returns true when the key was
        /// used. Keys a window does not handle fall through to the final false. MouseSelect also
        /// calls this with Return to reuse the same paths.
        /// </summary>
        public override bool InputKey(System.Windows.Forms.Keys k)
        {
            if (this.curr_wnd == null)
            {
                return false;
            }

            if (this.curr_wnd == this.encounter_menu)
            {
                switch (k)
                {
                    case System.Windows.Forms.Keys.Up:
                        this.encounter_menu.SelectPrev();
                        return true;

                    case System.Windows.Forms.Keys.Down:
                        this.encounter_menu.SelectNext();
                        return true;

                    case System.Windows.Forms.Keys.Return:
                        this.EncounterSelect(this.encounter_menu.SelectIndex);
                        return true;
                }
            }
            else if (this.curr_wnd == this.msg_wnd)
            {
                // Only Return is handled. Uid 1 clears the party's actions and plays one round
                // from the log, which is how an enemy surprise, a failed sneak and a failed escape
                // all cost the party a turn. Uid 2 leaves the scene with whatever fight_result was
                // set beforehand.
                if (k == System.Windows.Forms.Keys.Return)
                {
                    switch (this.msg_wnd.Uid)
                    {
                        case 1:
                            this.ref_mygrp.UpdateActionNothing();
                            this.log_wnd.Init(this.fight_task);
                            this.log_wnd.NextFight();
                            this.curr_wnd = this.log_wnd;
                            return true;

                        case 2:
                            this.SceneBackFunc.Invoke();
                            return true;
                    }
                }
            }
            else if (this.curr_wnd == this.fight_menu)
            {
                switch (k)
                {
                    case System.Windows.Forms.Keys.Up:
                        this.fight_menu.SelectPrev();
                        return true;

                    case System.Windows.Forms.Keys.Down:
                        this.fight_menu.SelectNext();
                        return true;

                    case System.Windows.Forms.Keys.Return:
                        this.FightMenuSelect(this.fight_menu.SelectIndex);
                        return true;
                }
            }
            else if (this.curr_wnd == this.select_char_menu)
            {
                switch (k)
                {
                    case System.Windows.Forms.Keys.Up:
                        this.select_char_menu.SelectPrev();
                        return true;

                    case System.Windows.Forms.Keys.Down:
                        this.select_char_menu.SelectNext();
                        return true;

                    case System.Windows.Forms.Keys.Return:
                        // Operation, set by whichever Init call last prepared the menu, decides
                        // which step of the choice chain Return completes. Return is reported as
                        // used even when no Operation matches.
                        switch (this.select_char_menu.Operation)
                        {
                            case CharSelectFrame.OperationKinds.StatusSelect:
                                this.StatusCharSelected(this.select_char_menu.SelectIndex);
                                return true;

                            case CharSelectFrame.OperationKinds.EnemyStatusSelect:
                                this.EnemyStatusCharSelected(this.select_char_menu.SelectIndex);
                                return true;

                            case CharSelectFrame.OperationKinds.ActionCharSelect:
                                this.ActionCharSelected(this.select_char_menu.SelectIndex);
                                return true;

                            case CharSelectFrame.OperationKinds.ActionSelect:
                                this.ActionSelected();
                                return true;

                            case CharSelectFrame.OperationKinds.AttackEnemySelect:
                                this.EnemySelected();
                                return true;

                            case CharSelectFrame.OperationKinds.ItemSelect:
                                this.ItemSelected();
                                return true;

                            case CharSelectFrame.OperationKinds.MagicSelect:
                                this.MagicSelected();
                                return true;

                            case CharSelectFrame.OperationKinds.MagicTargetSelect:
                                this.MagicTargetSelected();
                                return true;

                            case CharSelectFrame.OperationKinds.EquipSelect:
                                this.EquipSelected();
                                return true;

                            case CharSelectFrame.OperationKinds.EquipLeftSelect:
                                this.EquipLeftSelected();
                                return true;
                        }
                        return true;
                }
            }
            else if (this.curr_wnd == this.log_wnd)
            {
                // Return and Space both advance the log. When no steps remain, the turn is closed,
                // control goes back to the fight menu, and the loss check runs before the win
                // check, so if both would hold the fight counts as lost.
                if (k == System.Windows.Forms.Keys.Return || k == System.Windows.Forms.Keys.Space)
                {
                    if (!this.log_wnd.NextFight())
                    {
                        // Set first so the next round starts from the fight menu. FightLose and
                        // FightWin overwrite it with the message window when the fight is over.
                        this.curr_wnd = this.fight_menu;
                        this.fight_task.UpdateTurn();
                        if (this.fight_task.JudgeLose())
                        {
                            this.fight_result = FightResults.Lost;
                            this.FightLose();
                        }
                        else if (this.fight_task.JudgeWin())
                        {
                            this.fight_result = FightResults.Won;
                            this.FightWin();
                        }
                    }

                    return true;
                }
            }
            else if (this.curr_wnd == this.msgs_wnd)
            {
                // Return on the final message leaves the scene. fight_result was set before this
                // window was shown.
                if (k == System.Windows.Forms.Keys.Return)
                {
                    this.SceneBackFunc.Invoke();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the highlight to the item under the pointer, for the two selectable window types
        /// only; any other current window ignores hover. Returns true only when the highlight
        /// actually changes: an index below 0 means the pointer is on no item, and the same index
        /// as before also ends at the final false.
        /// </summary>
        public override bool MouseMove(System.Drawing.Point pt)
        {
            if (this.curr_wnd == null)
            {
                return false;
            }

            if (this.curr_wnd is SydaLio.WndTextSelect)
            {
                var cw = (SydaLio.WndTextSelect)this.curr_wnd;
                int idx = cw.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }
                else if (idx != cw.SelectIndex)
                {
                    cw.SelectIndex = idx;
                    return true;
                }
            }
            else if (this.curr_wnd is SydaLio.WndTextItemVariableSelect)
            {
                var cw = (SydaLio.WndTextItemVariableSelect)this.curr_wnd;
                int idx = cw.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }
                else if (idx != cw.SelectIndex)
                {
                    cw.SelectIndex = idx;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A click on an item selects it and then replays Return through InputKey, so mouse and
        /// keyboard share one code path. For item windows the result of InputKey is ignored and
        /// true is returned. For the message and log windows, a click anywhere on the window acts
        /// as Return and passes on InputKey's result.
        /// </summary>
        public override bool MouseSelect(System.Drawing.Point pt)
        {
            if (this.curr_wnd == null)
            {
                return false;
            }

            if (this.curr_wnd is SydaLio.WndTextSelect)
            {
                var cw = (SydaLio.WndTextSelect)this.curr_wnd;
                int idx = cw.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }
                else
                {
                    cw.SelectIndex = idx;
                    this.InputKey(System.Windows.Forms.Keys.Return);
                    return true;
                }
            }
            else if (this.curr_wnd is SydaLio.WndTextItemVariableSelect)
            {
                var cw = (SydaLio.WndTextItemVariableSelect)this.curr_wnd;
                int idx = cw.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }
                else
                {
                    cw.SelectIndex = idx;
                    this.InputKey(System.Windows.Forms.Keys.Return);
                    return true;
                }
            }
            else if (this.curr_wnd == this.msg_wnd)
            {
                if (this.msg_wnd.PickUp(pt) == SydaLio.WndBase.HitResult.Window)
                {
                    return this.InputKey(System.Windows.Forms.Keys.Return);
                }
            }
            else if (this.curr_wnd == this.log_wnd)
            {
                if (this.log_wnd.PickUp(pt) == SydaLio.WndBase.HitResult.Window)
                {
                    return this.InputKey(System.Windows.Forms.Keys.Return);
                }
            }

            return false;
        }

        /// <summary>
        /// Index 0 goes to the fight menu with is_preemptive still set, so the enemy loses its
        /// first turn. Index 1 leaves at once with Return and no message. Index 2 rolls
        /// JudgeThruEnemy: success marks Through and shows a Uid 2 message that leaves the scene,
        /// and failure shows a Uid 1 message that costs the party a round. Any other index,
        /// including -1, does nothing.
        /// </summary>
        protected void EncounterSelect(int idx)
        {
            switch (idx)
            {
                case 0: // 奇襲
                    this.curr_wnd = this.fight_menu;
                    this.fight_menu.SelectIndex = -1;
                    break;

                case 1: // 戻る
                    this.fight_result = FightResults.Return;
                    this.SceneBackFunc.Invoke();
                    break;

                case 2: // 気づかれないように進む
                    if (this.fight_task.JudgeThruEnemy())
                    {
                        this.fight_result = FightResults.Through;
                        this.msg_wnd.MsgStr = "敵に見つからずに通り抜けた";
                        this.msg_wnd.Uid = 2;
                        this.curr_wnd = this.msg_wnd;
                    }
                    else
                    {
                        this.msg_wnd.MsgStr = "敵に見つかった";
                        this.msg_wnd.Uid = 1;
                        this.curr_wnd = this.msg_wnd;
                    }
                    break;
            }
        }

        /// <summary>
        /// Index 0 opens party status, 1 opens action setup, 2 runs a round, 3 tries to escape and
        /// 4 opens enemy status. Each menu-opening case sets the title and content before switching
        /// windows and clears the selection to -1.
        /// </summary>
        protected void FightMenuSelect(int idx)
        {
            switch (idx)
            {
                case 0: // ステータス表示
                    this.select_char_menu.Title = "ステータス表示キャラ選択";
                    this.select_char_menu.InitStatus(this.ref_mygrp);
                    this.curr_wnd = this.select_char_menu;
                    this.select_char_menu.SelectIndex = -1;
                    break;

                case 1: // 行動選択
                    this.select_char_menu.Title = "行動設定キャラ選択";
                    this.select_char_menu.InitActionChar(this.ref_mygrp);
                    this.curr_wnd = this.select_char_menu;
                    this.select_char_menu.SelectIndex = -1;
                    break;

                case 2: // 戦闘開始
                    // The preemptive bonus applies to the first round only: the enemy group is
                    // told to do nothing and the flag is cleared.
                    if (this.is_preemptive)
                    {
                        this.enemy_grp.UpdateActionNothing();
                        this.is_preemptive = false;
                    }
                    // Both groups then get UpdateEnemyControlAction with the shared random source,
                    // and only after that is the log initialised from fight_task and advanced to
                    // its first step.
                    this.ref_mygrp.UpdateEnemyControlAction(this.ref_rnd);
                    this.enemy_grp.UpdateEnemyControlAction(this.ref_rnd);
                    this.log_wnd.Init(this.fight_task);
                    this.log_wnd.NextFight();
                    this.curr_wnd = this.log_wnd;
                    break;

                case 3: // 逃げる
                    // A successful escape resets the party's fight state and shows a Uid 2
                    // message, leaving with Return. A failed one shows a Uid 1 message, so the
                    // enemy gets a free round.
                    if (this.fight_task.JudgeRunaway())
                    {
                        this.fight_result = FightResults.Return;
                        this.ref_mygrp.ResetFightEnd();
                        this.msg_wnd.MsgStr = "逃げることができた";
                        this.msg_wnd.Uid = 2;
                        this.curr_wnd = this.msg_wnd;
                    }
                    else
                    {
                        this.msg_wnd.MsgStr = "逃げられなかった";
                        this.msg_wnd.Uid = 1;
                        this.curr_wnd = this.msg_wnd;
                    }
                    break;

                case 4: // 敵ステータス表示
                    this.select_char_menu.Title = "ステータス表示キャラ選択";
                    this.select_char_menu.InitEnemyStatus(this.enemy_grp);
                    this.curr_wnd = this.select_char_menu;
                    this.select_char_menu.SelectIndex = -1;
                    break;
            }
        }

        /// <summary>
        /// Any index outside the party list, including the -1 left when nothing is selected,
        /// returns to the fight menu. A valid index opens a modal status form that is disposed when
        /// it closes. The character menu stays current, so another member can be picked afterwards.
        /// </summary>
        protected void StatusCharSelected(int idx)
        {
            if (idx < 0 || idx >= this.ref_mygrp.Members.Count)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            using (RpgGUIs.CharStatusForm form = new RpgGUIs.CharStatusForm())
            {
                form.Setup(this.ref_mygrp.Members[idx]);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Same as StatusCharSelected, but bounds-checks against and shows members of the enemy
        /// group.
        /// </summary>
        protected void EnemyStatusCharSelected(int idx)
        {
            if (idx < 0 || idx >= this.enemy_grp.Members.Count)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            using (RpgGUIs.CharStatusForm form = new RpgGUIs.CharStatusForm())
            {
                form.Setup(this.enemy_grp.Members[idx]);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Works from GetSelectedChar, not from the index. The string entry "集中攻撃" starts enemy
        /// selection with a null character and action, which EnemySelected treats as a group-wide
        /// attack. Any other string, a null or an unknown object returns to the fight menu. A
        /// character moves on to choosing that character's action.
        /// </summary>
        protected void ActionCharSelected(int idx)
        {
            object selected = this.select_char_menu.GetSelectedChar();
            if (selected is string)
            {
                string sel_str = (string)selected;
                if (sel_str == "集中攻撃")
                {
                    this.select_char_menu.InitSelectAttackEnemy(
                        null, null, this.enemy_grp, this.ref_mygrp);
                    this.select_char_menu.SelectIndex = -1;
                }
                else
                {
                    this.curr_wnd = this.fight_menu;
                    this.fight_menu.SelectIndex = -1;
                }
            }
            else if (selected is RpgParameters.CharStatus)
            {
                RpgParameters.CharStatus chr = (RpgParameters.CharStatus)selected;
                this.select_char_menu.InitAction(chr);
                this.select_char_menu.SelectIndex = -1;
            }
            else
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
            }
        }

        /// <summary>
        /// A null action returns to the fight menu. Attack, item, magic and equip actions each need
        /// a further choice, so the same menu is reinitialised for that step with the character and
        /// action carried along. Any other action type is assigned at once as the character's
        /// current action.
        /// </summary>
        protected void ActionSelected()
        {
            RpgParameters.FightAction act = this.select_char_menu.GetSelectedAction();
            if (act == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;

            if (act is RpgParameters.FightActionAttack)
            {
                this.select_char_menu.InitSelectAttackEnemy(chr, act, this.enemy_grp, this.ref_mygrp);
                this.select_char_menu.SelectIndex = -1;
            }
            else if (act is RpgParameters.FightActionUseItem)
            {
                this.select_char_menu.InitSelectItem(chr, act);
                this.select_char_menu.SelectIndex = -1;
            }
            else if (act is RpgParameters.FightActionMagic)
            {
                this.select_char_menu.InitSelectMagic(chr, act);
                this.select_char_menu.SelectIndex = -1;
            }
            else if (act is RpgParameters.FightActionEquip)
            {
                this.select_char_menu.InitSelectEquip(chr, act);
                this.select_char_menu.SelectIndex = -1;
            }
            else
            {
                chr.FightActions.CurrentAction = act;
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
            }
        }

        /// <summary>
        /// A missing target returns to the fight menu. A null RefChar marks the group attack from
        /// ActionCharSelected: every party member with IsConditionEnable set is ordered to attack
        /// the chosen target. Otherwise RefAction becomes the character's action and must implement
        /// IFightActionTargetableChars, or the cast throws.
        /// </summary>
        protected void EnemySelected()
        {
            object target = this.select_char_menu.GetSelectedChar();
            RpgParameters.CharStatus target_chr = target as RpgParameters.CharStatus;
            if (target_chr == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            if (chr == null) // 集中攻撃
            {
                foreach (var cs in this.ref_mygrp.Members)
                {
                    if (cs.IsConditionEnable)
                    {
                        cs.FightActions.SetActionAttack(target_chr);
                    }
                }
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            chr.FightActions.CurrentAction = this.select_char_menu.RefAction;
            RpgParameters.IFightActionTargetableChars itt = (RpgParameters.IFightActionTargetableChars)this.select_char_menu.RefAction;
            itt.Target = target_chr;
            this.curr_wnd = this.fight_menu;
            this.fight_menu.SelectIndex = -1;
        }

        /// <summary>
        /// A null item returns without changing the character's action. Otherwise RefAction must
        /// implement IFightActionTargetableItems. It is assigned before its item is set, which
        /// works because both refer to the same object.
        /// </summary>
        protected void ItemSelected()
        {
            RpgParameters.ItemParameter item = this.select_char_menu.GetSelectedItem();
            if (item == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            chr.FightActions.CurrentAction = this.select_char_menu.RefAction;
            RpgParameters.IFightActionTargetableItems iti = (RpgParameters.IFightActionTargetableItems)this.select_char_menu.RefAction;
            iti.SelectedItem = item;
            this.curr_wnd = this.fight_menu;
            this.fight_menu.SelectIndex = -1;
        }

        /// <summary>
        /// MakeTargetables returns null when the spell needs no target choice, in which case the
        /// action is completed at once. Otherwise the returned list feeds a target selection step,
        /// and the action is assigned only in MagicTargetSelected.
        /// </summary>
        protected void MagicSelected()
        {
            RpgParameters.SkillParamMagic magic = this.select_char_menu.GetSelectedMagic();
            if (magic == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            List<RpgParameters.CharStatus> targets = magic.MakeTargetables(chr, this.ref_mygrp, this.enemy_grp);
            RpgParameters.FightActionMagic mic = (RpgParameters.FightActionMagic)this.select_char_menu.RefAction;
            if (targets == null)
            {
                mic.SelectedMagic = magic;
                chr.FightActions.CurrentAction = mic;
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
            }
            else
            {
                this.select_char_menu.InitSelectMagicTarget(chr, mic, magic, targets);
                this.select_char_menu.SelectIndex = -1;
            }
        }

        /// <summary>
        /// RefSkill and RefAction are cast to the magic types, so they must hold those here. The
        /// spell and target are both stored before the action is assigned to the character.
        /// </summary>
        protected void MagicTargetSelected()
        {
            RpgParameters.CharStatus target = this.select_char_menu.GetSelectedMagicTarget();
            if (target == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            RpgParameters.SkillParamMagic magic = (RpgParameters.SkillParamMagic)this.select_char_menu.RefSkill;
            RpgParameters.FightActionMagic mic = (RpgParameters.FightActionMagic)this.select_char_menu.RefAction;
            mic.SelectedMagic = magic;
            mic.Target = target;
            chr.FightActions.CurrentAction = mic;

            this.curr_wnd = this.fight_menu;
            this.fight_menu.SelectIndex = -1;
        }

        /// <summary>
        /// The right-hand item is stored first. The action is committed immediately when the left
        /// hand cannot be chosen or when InitSelectEquipLeft reports that no left-hand step was set
        /// up. Only when that step exists does the menu stay open for a second choice.
        /// </summary>
        protected void EquipSelected()
        {
            RpgParameters.ItemParameter item_r = this.select_char_menu.GetSelectedItem();
            if (item_r == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            RpgParameters.FightActionEquip equ = (RpgParameters.FightActionEquip)this.select_char_menu.RefAction;
            equ.SelectedRightItem = item_r;

            if (!equ.IsSelectableLeft())
            {
                chr.FightActions.CurrentAction = equ;
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            if (this.select_char_menu.InitSelectEquipLeft(chr, equ))
            {
                this.select_char_menu.SelectIndex = -1;
            }
            else
            {
                chr.FightActions.CurrentAction = equ;
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
            }
        }

        /// <summary>
        /// Completes the two-hand equip by storing the left item and assigning the action. A null
        /// choice returns to the fight menu without assigning it.
        /// </summary>
        protected void EquipLeftSelected()
        {
            RpgParameters.ItemParameter item_r = this.select_char_menu.GetSelectedItem();
            if (item_r == null)
            {
                this.curr_wnd = this.fight_menu;
                this.fight_menu.SelectIndex = -1;
                return;
            }

            RpgParameters.CharStatus chr = this.select_char_menu.RefChar;
            RpgParameters.FightActionEquip equ = (RpgParameters.FightActionEquip)this.select_char_menu.RefAction;
            equ.SelectedLeftItem = item_r;
            chr.FightActions.CurrentAction = equ;
            this.curr_wnd = this.fight_menu;
            this.fight_menu.SelectIndex = -1;
        }

        /// <summary>
        /// Clears the party's fight state first on every win. Winning on the "last" floor uid ends
        /// the game with no reward. Otherwise experience is split across living members with
        /// integer division: for example 250 exp with 3 alive gives 83 each, and the remainder is
        /// lost.
        /// </summary>
        protected void FightWin()
        {
            this.ref_mygrp.ResetFightEnd();

            if (this.ref_mp != null && 
                    !string.IsNullOrEmpty(this.ref_mp.FloorUid) && 
                    this.ref_mp.FloorUid == "last")
            {
                this.msgs_wnd.SetMsg("ラスボスを倒した\nゲームクリア");
                this.curr_wnd = this.msgs_wnd;

                this.fight_result = FightResults.GameClear;
                return;
            }

            // ml is the party's highest level and decides both the reward roll and who gets
            // experience.
            int ml = this.fight_task.RefMyGroup.MaxCharLevel;
            RpgParameters.FightReward reward = this.fight_task.RefEnemyGroup.GetReward(ml, this.ref_rnd);
            int gexp = reward.GivesExp / this.fight_task.RefMyGroup.AliveMemberNum;
            int gold = reward.GivesGold;
            string msg = "戦闘に勝利した。";
            if (gexp > 0)
            {
                msg += "\n" + "経験値 " + gexp + " を得た";
            }
            if (gold > 0)
            {
                msg += "\n" + gold + " ゴールドを得た";
            }
            if (reward.FoundItems != null && reward.FoundItems.Count > 0)
            {
                foreach (var itm in reward.FoundItems)
                {
                    msg += "\n" + itm.ToString() + "を見つけた";
                }
            }

            // Only members above ml - 5 gain experience: with ml 12, level 8 and up get gexp and
            // level 7 gets none. The loop checks level, not whether the member is alive.
            foreach (var chr in this.fight_task.RefMyGroup.Members)
            {
                if (chr.CharLevel > ml - 5)
                {
                    chr.CharExp += gexp;
                }
            }

            // The full gold is added, not the split amount, and the found items go into the
            // party's picked-up list.
            this.fight_task.RefMyGroup.PickedUpGold += reward.GivesGold;
            this.fight_task.RefMyGroup.PickedUpItems.AddRange(reward.FoundItems);

            // Map parts tagged with a FloorUid may add an extra line from figthWinUid; a null or
            // empty return adds nothing.
            if (this.ref_mp != null && !string.IsNullOrEmpty(this.ref_mp.FloorUid))
            {
                string s = this.figthWinUid();
                if (!string.IsNullOrEmpty(s))
                {
                    msg += "\n";
                    msg += s;
                }
            }

            this.msgs_wnd.SetMsg(msg);
            this.curr_wnd = this.msgs_wnd;
        }

        /// <summary>
        /// For "slime09", Next(100) returns a value from 0 to 99, so the quest item is added on 10
        /// of the 100 values, a 10% chance, and its found text is returned. Any other uid shows a
        /// message box containing the uid and returns null.
        /// </summary>
        protected string figthWinUid()
        {
            if (this.ref_mp.FloorUid == "slime09") {
                if (this.ref_rnd.Next(100) < 10)
                {
                    RpgParameters.QuestItem qi = new RpgQuestItem(4);
                    string ist = qi.ItemName + "を見つけた";
                    this.fight_task.RefMyGroup.QuestItems.Add(qi);
                    return ist;
                }
                return null;
            }

            System.Windows.Forms.MessageBox.Show("SceneEnemy 未実装 uid = " + this.ref_mp.FloorUid);
            return null;
        }

        /// <summary>
        /// fight_result is already Lost when this runs. Return on this message leaves the scene.
        /// </summary>
        protected void FightLose()
        {
            this.msgs_wnd.SetMsg("敗北した");
            this.curr_wnd = this.msgs_wnd;
        }
    }
}
