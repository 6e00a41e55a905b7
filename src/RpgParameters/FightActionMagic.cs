/*
 * A battle action that lets a character cast one of its set spells. SetupAction and UpdateAction
 * rebuild the list of castable spells and clear any choice. A caller then sets SelectedMagic,
 * calls MakeTargetableCharList to fill the valid targets and sets Target. Execute casts the spell
 * and clears the choice again. Blindness and enemy control change both which spells are offered
 * and which side counts as friend or foe.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters {
  /// <summary>
  /// 魔法アクション
  /// </summary>
  public class FightActionMagic : FightActionImpedable {
    protected SkillParamMagic ref_magic;          // 使用する魔法 null:使用しない
    protected CharStatus ref_target;        // 対象

    /// <summary>
    /// The properties hand out these same list instances, and each rebuild clears them in place, so
    /// a reference held by a caller sees the new contents.
    /// </summary>
    protected List<SkillParamMagic> usable_magics = new List<SkillParamMagic>();      // 使用可能な魔法リスト
    protected List<CharStatus> usable_chars = new List<CharStatus>(26);                 // 対象を選択できる一覧

    public FightActionMagic(CharStatus cs) : base(cs) { }

    public override string ActionName { get { return "魔法"; } }

    /// <summary>
    /// This depends on usable_magics already being built by SetupAction or UpdateAction. An
    /// enemy-controlled caster can't pick this action even when it has spells.
    /// </summary>
    public override bool IsActionSelectable { get {
      if (!(base.IsActionSelectable)) { return false; }
      if (ref_cs.CharCondition.IsEnemyControl()) { return false; }
      if (SelectableMagics.Count > 0) { return true; }
      return false;
    } }

    /// <summary>
    /// 選択可能な魔法の一覧
    /// </summary>
    public List<SkillParamMagic> SelectableMagics { get { return usable_magics; } }

    /// <summary>
    /// 選択中の魔法
    /// </summary>
    public SkillParamMagic SelectedMagic { get { return ref_magic; }
      set { ref_magic = value; }
    }

    /// <summary>
    /// 選択可能な対象
    /// </summary>
    public List<CharStatus> TargetableChars { get { return usable_chars; } }

    /// <summary>
    /// 選択した対象
    /// </summary>
    public CharStatus Target { get { return ref_target; }
      set { ref_target = value; }
    }

    public override void SetupAction(CharGroup mg, CharGroup eg) {
      base.SetupAction(mg, eg);

      // The choice is reset before the list is rebuilt, so a choice left from a former turn can't
      // survive the rebuild.
      ref_magic = null;
      ref_target = null;
      int x = MakeUsableMagicList();
    }
    public override void UpdateAction() {
      base.UpdateAction();

      MakeUsableMagicList();
      ref_magic = null;
      ref_target = null;
    }

    /// <summary>
    /// 使用できる魔法のリストを作成
    /// </summary>
    /// <returns>使用できる魔法数</returns>
    protected int MakeUsableMagicList() {
      // The list is cleared first, so both early returns leave it empty and IsActionSelectable
      // then reports false.
      usable_magics.Clear();
      if (ref_cs.CharMagics.MaxMagicNum == 0) {
        return 0;
      }
      if (ref_cs.CharMagics.SetMagics == null) {
        return 0;
      }
      foreach (SkillParameter.SkillKinds kind in ref_cs.CharMagics.SetMagics) {
        // The learned skill is cast to SkillParamMagic, so every set kind must be a magic skill; a
        // null result is skipped. IsUsable is asked with a null target because targets are chosen
        // later.
        SkillParamMagic magic = (SkillParamMagic)ref_cs.Skills.GetLearnedSkill(kind);
        if (magic != null && magic.IsUsable(ref_cs, null)) {
          // A blind caster keeps only spells aimed at itself, its own members or its own group;
          // spells aimed elsewhere are dropped.
          if (ConditionParamBlindness.IsBlindness(ref_cs)) {
            switch (magic.ApplyTargetMode) {
              case SkillParamMagic.ApplyTargetModes.Own:
              case SkillParamMagic.ApplyTargetModes.MyMember:
              case SkillParamMagic.ApplyTargetModes.MyGroup:
                usable_magics.Add(magic);
                break;
              default:
                break; // 魔法が使えない
            }
          } else {
            usable_magics.Add(magic);   // 使用可能魔法
          }
        }
      }

      return usable_magics.Count;
    }
    public int MakeTargetableCharList() {
      TargetableChars.Clear();
      // SelectedMagic must be set before this call, since it is dereferenced here.
      SkillParamMagic.ApplyTargetModes mode = SelectedMagic.ApplyTargetMode;
      switch (mode) {
        case SkillParamMagic.ApplyTargetModes.EnemyMember:
          int rang = SelectedMagic.EffectiveRange;
          // Standing in the rear costs one range step. Range 2 from the rear becomes 1 and reaches
          // only front-row enemies, range 1 becomes 0 and reaches none, and range 3 still reaches
          // every enemy.
          if (ref_cs.Position == CharStatus.FightPositions.Rear) { rang--; }
          foreach (CharStatus ecs in ref_enemy_grp.Members) {
            if (rang == 1 && (ecs.Position == CharStatus.FightPositions.Front)) { TargetableChars.Add(ecs); }
            else if (rang > 1) { TargetableChars.Add(ecs); }
          }
          // 敵対術者も敵扱い
          foreach (CharStatus mcs in ref_my_grp.Members) {
            // Own members are added with no range check when they are enemy-controlled, or when
            // the spell's effect is NagativeHP and they are undead.
            if (mcs.CharCondition.IsEnemyControl()) {
              TargetableChars.Add(mcs);
            }else if (SelectedMagic.MagicEffect == SkillParamMagic.MagicEffectKinds.NagativeHP && mcs.CharCondition.IsUndead) {
              TargetableChars.Add(mcs);
            }

          }
          break;
        case SkillParamMagic.ApplyTargetModes.MyMember:
          // A blind caster can only target itself.
          if (ConditionParamBlindness.IsBlindness(ref_cs)) {
            TargetableChars.Add(ref_cs);
          } else {
            foreach (CharStatus mcs in ref_my_grp.Members) {
              TargetableChars.Add(mcs);
            }
            // 敵対術者も対象
            foreach (CharStatus ecs in ref_enemy_grp.Members) {
              // Mirrors the case above: enemy-controlled foes, or undead foes when the spell's
              // effect is CureHP, become valid targets for this friendly spell.
              if (ecs.CharCondition.IsEnemyControl()) {
                TargetableChars.Add(ecs);
              } else if (SelectedMagic.MagicEffect == SkillParamMagic.MagicEffectKinds.CureHP && ecs.CharCondition.IsUndead) {
                TargetableChars.Add(ecs);
              }
            }
          }
          break;
        case SkillParamMagic.ApplyTargetModes.DeadMyMember:
          foreach (CharStatus mcs in ref_my_grp.Members) {
            if (mcs.IsConditionDead) { TargetableChars.Add(mcs); }
          }
          break;
        case SkillParamMagic.ApplyTargetModes.DeadAllMember:
          // Lists dead own members first, then dead enemies.
          foreach (CharStatus mcs in ref_my_grp.Members) {
            if (mcs.IsConditionDead) { TargetableChars.Add(mcs); }
          }
          // 死亡敵も対象
          foreach (CharStatus scs in ref_enemy_grp.Members) {
          if (scs.IsConditionDead) { TargetableChars.Add(scs); }
          }
          break;
        default:
          break; // 対象選択しない
      }
      return TargetableChars.Count;
    }

    public override void Execute(RpgLogger log, Random rnd) {
      if (SelectedMagic == null) { return; }

      // An impeded cast only logs a message and returns, before the choice is cleared.
      if (IsImpeded) {
        log.AddLine(ref_cs.CharName + "の魔法は妨害された"); return;
      }

      // For an enemy-controlled caster the group arguments are swapped, so the spell treats the
      // caster's own party as the enemy side.
      if (!ref_cs.CharCondition.IsEnemyControl()) {
        ref_magic.UseMagic(ref_cs, ref_target, ref_my_grp, ref_enemy_grp, rnd, log);
      } else {
        ref_magic.UseMagic(ref_cs, ref_target, ref_enemy_grp, ref_my_grp, rnd, log);
      }
      // Clearing the choice means the next turn needs a new spell and target.
      ref_magic = null;
      ref_target = null;
    }
    public override string ActionMessage() {
      if (SelectedMagic == null) { return "魔法が選択されていない"; }
      return SelectedMagic.MagicName + "を唱える";
    }
  }
}
