/*
 * Attack action. SetupAction and UpdateAction rebuild the list of enemies the actor can attack and
 * choose a target, and Execute then runs Attack against that target. Attack takes each attack
 * parameter of the attacker in turn, bounces the target through physical reflection, rolls 1 to
 * 100 and lets AttackJudge pick a result. AttackHit, AttackBlocked, AttackParried or a counter
 * then applies that result. Hits and blocks that get through can set IsImpeded on the defender's
 * current impedable action. Attack rechecks its own IsImpeded between parameters.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters {
    public class FightActionAttack : FightActionImpedable,IFightActionTargetableChars{
		public enum JudgeKinds {
			Nothing,
			Hit, Blocked,
			Parried, Counter,
			Evasioned, Miss
		}

		protected CharStatus ref_target;
		/// <summary>
		/// Reused buffer that MakeAttackableEnemyList rebuilds on every setup and update; the 20 is
		/// only an initial capacity.
		/// </summary>
		protected List<CharStatus> atkable_enemies = new List<CharStatus>(20);

		public FightActionAttack(CharStatus cs) : base(cs) {

		}

		public override string ActionName {
			get { return "攻撃"; }
		}

		public override bool IsActionSelectable {
			get {
				// The action is selectable only when the base allows it, the actor is neither
				// enemy-controlled nor blind, and the last built list holds at least one target.
				if (!base.IsActionSelectable) {
					return false;
				}
				if (ref_cs.CharCondition.IsEnemyControl()) {
					return false;
				}
				if (ConditionParamBlindness.IsBlindness(this.ref_cs)) {
					return false;
				}
				if (this.atkable_enemies.Count > 0) {
					return true;
				}
				return false;
			}
		}

		public	List<CharStatus>	TargetableChars {
			get {
				return this.atkable_enemies;
			}
		}

		public CharStatus Target {
			get {
				return this.ref_target;
			}
			set {
				this.ref_target = value;
			}
		}

		public override void SetupAction(CharGroup mg, CharGroup eg) {
			base.SetupAction(mg, eg);
			this.ref_target = null;
			int num = MakeAttackableEnemyList();
			if (num == 0) {
				this.ref_target = null;
				return;
			}
			// Default targets are spread by the actor's sequence number. With SequenceNo 7 and
			// three attackable enemies, the target is index 7 % 3 = 1.
			int i = this.ref_cs.SequenceNo % num;
			this.ref_target = this.atkable_enemies[i];
		}

		public override void UpdateAction() {
			base.UpdateAction();
			int num = MakeAttackableEnemyList();
			if (num == 0) {
				this.ref_target = null;
				return;
			}
			// A chosen target is kept while it stays attackable. Only a target that dropped off
			// the list is replaced by the sequence-number pick.
			if (!this.atkable_enemies.Contains(this.ref_target)) {
				int i = this.ref_cs.SequenceNo % num;
				this.ref_target = this.atkable_enemies[i];
			}
		}

		public int MakeAttackableEnemyList() {
			// Filters the enemy group given to SetupAction through RefChar.IsAttackable and
			// returns the count. Callers use that count as a modulus, so they must handle zero
			// before indexing.
			this.atkable_enemies.Clear();
			foreach (CharStatus current in this.ref_enemy_grp.Members) {
				if (RefChar.IsAttackable(current)) {
					this.atkable_enemies.Add(current);
				}
			}
			return this.atkable_enemies.Count;
		}

		public override void Execute(RpgLogger log, Random rnd) {
			// An action impeded before it starts makes no attack at all; being impeded partway
			// through is caught inside Attack.
			if (IsImpeded) {
				log.AddLine(ref_cs.CharName + "の攻撃は妨害された");
				return;
			}
			this.Attack(this.ref_cs, this.Target, log, rnd);
		}

		public override string ActionMessage() {
			if (this.Target == null) {
				return "攻撃対象がない";
			}
			return this.Target.CharName + "を攻撃";
		}

		protected void Attack(CharStatus cs_atk, CharStatus cs_def, RpgLogger log, Random rnd) {
			if (cs_def.IsConditionDead) {
				log.AddLine(cs_def.CharName + "はすでに死んでいる");
				return;
			}
			if (ConditionParamBlindness.IsBlindness(ref_cs)) {
				log.AddLine(cs_atk.CharName + "は盲目状態で攻撃できない");
				return;
			}
			// A null list means the attacker can't attack. Otherwise each entry is a separate
			// swing, judged and applied on its own.
			List<AttackParameter>  alst = cs_atk.GetAttack(log);
			if (alst == null) {
				log.AddLine(cs_atk.CharName + "はステータス異常で攻撃できない");
				return;
			}
			log.AddLine(cs_atk.CharName + " は " + cs_def.CharName + " を攻撃する");
			foreach (AttackParameter ap in alst) {
				// Rechecked on every swing because earlier swings, such as a counter, can disable
				// the attacker.
				if (!cs_atk.IsConditionEnable) {
					log.AddLine(cs_atk.CharName + "は攻撃できない");
					break;
				}
				if (IsImpeded) {
					log.AddLine(cs_atk.CharName + "の攻撃は妨害された");
					break;
				}
				//反射状態ならば、反射する。
				//ターゲットになるキャラステが反射状態であれば、反射する
				//それが術者でも反射する。
				CharStatus cs_target = cs_def;
				// Each time ExpendReflection returns true for the current target, the target flips
				// between defender and attacker. If both sides reflect, the swing keeps bouncing
				// until one side returns false.
				while(ConditionParamReflectionPhysical.ExpendReflection(cs_target)){
					log.AddLine(cs_target.CharName + "は攻撃を跳ね返した");
					//ターゲットの入れ替え
					//反射状態であれば、バンパーを攻撃するが、そこで攻撃側になって反射状態だったら、また返す。
					if(cs_target==cs_def){
						cs_target = cs_atk;
					}else{
						cs_target = cs_def;
					}
				}
				// A single roll of 1 to 100 feeds the judge and is also added to the attack value
				// passed to the result handlers.
				int roll = rnd.Next(100) + 1;
				FightActionAttack.JudgeKinds jk = this.AttackJudge(cs_atk, ap, cs_target, log, rnd, roll);
				switch (jk) {
				case FightActionAttack.JudgeKinds.Hit:
					this.AttackHit(cs_atk, ap, cs_target, ap.Attack + roll, log, rnd);
					break;
				case FightActionAttack.JudgeKinds.Blocked:
					this.AttackBlocked(cs_atk, ap, cs_target, ap.Attack + roll, log, rnd);
					break;
				case FightActionAttack.JudgeKinds.Parried:
					this.AttackParried(cs_atk, ap, cs_target, ap.Attack + roll, log, rnd);
					break;
				case FightActionAttack.JudgeKinds.Counter:
					// The counter is an ordinary hand attack made by the defender against the
					// attacker, and it reuses the same roll.
					AttackParameter ap_hand = AttackParameter.CreateNormal(cs_def, null);
					//カウンターは攻撃側が反射状態だったら跳ね返る
					if (ConditionParamReflectionPhysical.ExpendReflection(cs_atk)) {
						log.AddLine(cs_atk.CharName + "は攻撃を跳ね返した");
						// Reflected counter: the defender's own hand attack lands on the defender.
						this.AttackHit(cs_atk, ap_hand, cs_def, ap_hand.Attack + roll, log, rnd);
					}else{
						this.AttackHit(cs_def, ap_hand, cs_atk, ap_hand.Attack + roll, log, rnd);
					}
					break;
				// Nothing and Evasioned get no handling here; AttackJudge has already logged them.
				case FightActionAttack.JudgeKinds.Miss:
					log.AddLine("攻撃はあたらなかった");
					break;
				}
			}
		}

		protected FightActionAttack.JudgeKinds AttackJudge(CharStatus cs_atk, AttackParameter ap, CharStatus cs_def, RpgLogger log, Random rnd, int roll)
		{
			if (cs_def.IsConditionDead) {
				log.AddLine(cs_def.CharName + "はすでに死んでいる");
				return JudgeKinds.Nothing;
			}
			// Luck sets automatic bands that are checked before any defense. Attacker Luck 50
			// gives luck_rate 95, so rolls of 95 to 100 always hit. Defender Luck 30 gives
			// luck_evasion 3, so rolls of 1 and 2 miss, unless the hit band matched first.
			int luck_rate = 100 - cs_atk.Luck / 10;
			if (roll >= luck_rate) {
				log.AddLineDetails("(ロール = " + roll.ToString() + "は必ず当たる)");
				return JudgeKinds.Hit;
			}
			int luck_evasion = cs_def.Luck / 10;
			if (roll < luck_evasion) {
				log.AddLineDetails("(ロール = " + roll.ToString() + "は必ず外れる)");
				return JudgeKinds.Miss;
			}
			int distance = cs_atk.GetDistance(cs_def);
			int atk_val = ap.Attack + roll;
			if (ConditionParamLowVisibility.IsLowVisibility(cs_atk)) {
				log.AddLineDetails("(視界不良 -20)");
				atk_val -= 20;
			}
			// Distances 2 and 3 lower the attack value by 10 and 20; any other distance leaves it
			// unchanged.
			switch (distance) {
			case 2: 	atk_val -= 10; log.AddLineDetails("(遠隔攻撃 -10)");	break;
			case 3: 	atk_val -= 20; log.AddLineDetails("(遠隔攻撃 -20)");	break;
			}
			int def_def = cs_def.GetDefense(true, log) ;
			// A defense of zero or less counts as unable to defend and hits outright, skipping the
			// mirage, evasion and parry checks.
			if (def_def <= 0) {
				log.AddLine(cs_def.CharName + "はステータス異常で防御できない");
				return JudgeKinds.Hit;
			}
			// Defense, evasion and parry each get +50. A defense of 30 becomes 80; an attack of 40
			// plus roll 35 at distance 2 gives 65, which falls short, so judging moves on to
			// evasion.
			def_def += 50;
			log.AddDetails("(攻撃値 " + ap.Attack + " + 乱数 " + roll + 
				"  = " + atk_val + ")" );
			log.AddLineDetails("(" + cs_def.CharName + "の防御値 = " + def_def + ")");
			// Mirage dodges on an even chance whatever the attack value, but only once the attack
			// has passed the luck and no-defense checks.
			if (ConditionParamMirage.IsMirage(cs_def) && rnd.Next(2) == 1) {
				log.AddLine("攻撃した" + cs_def.CharName + "は幻だった");
				return JudgeKinds.Evasioned;
			}
			if (atk_val < def_def) {
				//回避の判定
				int def_evti = cs_def.GetDefenseEvasion() + 50 ;
				log.AddLineDetails("(" + cs_def.CharName + "の回避値 = " + def_evti + ")");
				if (def_evti > atk_val) {
					log.AddLine(cs_def.CharName + "は回避した");
					return JudgeKinds.Evasioned;
				}
				int def_new = cs_def.GetDefenseParry() + 50 ;
				log.AddLineDetails("(" + cs_def.CharName + "の受け流し値 = " + def_new + ")");
				if (def_new > atk_val) {
					log.AddLine(cs_def.CharName + "は受け流した");
					// A counter needs the defender to be defending and the attack to be
					// non-ranged. The rate is a percent tested against rnd.Next(100), so a rate of
					// 30 counters on draws 0 to 29.
					if (cs_def.FightActions.IsDefence && !ap.IsRangedAttack) {
						int couter = SkillParamCFCounterAttack.GetCounterRate(cs_def);
						if (couter <= 0) {
							return JudgeKinds.Parried;
						}
						if (rnd.Next(100) < couter) {
							log.AddLine(cs_def.CharName + "のカウンター攻撃");
							return JudgeKinds.Counter;
						}
					}
					return JudgeKinds.Parried;
				}
				return FightActionAttack.JudgeKinds.Blocked;
			}
			return FightActionAttack.JudgeKinds.Hit;
		}

		protected void AttackParried(CharStatus cs_atk, AttackParameter ap, CharStatus cs_def, int atk, RpgLogger log, Random rnd)
		{
			log.AddLine(cs_def.CharName + "は受け流した");
			if (ap.RefWeapon != null) {
				//飛び道具の時も考えて。
				ap.RefWeapon.AttackParried(cs_atk, cs_def, log, rnd);
			}
		}

		protected void AttackBlocked(CharStatus cs_atk, AttackParameter ap, CharStatus cs_def, int atk, RpgLogger log, Random rnd)
		{
			// Blocked damage is rolled from the attack parameter, then cut by distance before the
			// defender takes it.
			int dmg = ap.CalcDamage(rnd);
			log.AddLine(cs_def.CharName + "は受けとめた");
			
			int distance = cs_atk.GetDistance(cs_def);
			switch (distance) {
			case 2:
				// At least 1 point is always removed. At distance 2, 7 damage gives 7 / 10 = 0,
				// raised to 1, leaving 6. At distance 3, 25 damage loses 25 / 5 = 5.
				int cut1pcnt1 = dmg / 10;
				if (cut1pcnt1 == 0) {
					cut1pcnt1 = 1;
				}
				dmg -= cut1pcnt1;
				log.AddLineDetails("(遠隔攻撃 1割り = " + cut1pcnt1 + ")");
				break;
			case 3:
				int cut2pcnt1 = dmg / 5;
				if (cut2pcnt1 == 0) {
					cut2pcnt1 = 1;
				}
				dmg -= cut2pcnt1;
				log.AddLineDetails("(遠隔攻撃 2割り = " + cut2pcnt1 + ")");
				break;
			}
			// is_blocked = true
			if (!cs_def.PhysicalDamage(dmg, false, true, true, false, log)) {	//通った! is_blocked = true
				// When PhysicalDamage returns false, the weapon effect, the death check and the
				// impediment test are all skipped.
				return;
			}
			if (ap.RefWeapon != null) {
				ap.RefWeapon.AttackBlocked(cs_atk, cs_def, log, rnd);	//飛び道具も含めます
			}
			// A defender that dies here is not impeded, and a berserk defender is never impeded.
			if (cs_def.CheckVitalDead(log)) {
				return;
			}
			FightAction cmd = cs_def.FightActions.CurrentAction;
			if (cmd is FightActionImpedable) {
				if (ConditionParamBerserk.GetBerserk(cs_def) == 0) {
					int def_def = cs_def.GetDefenseRecover(true, log) + 50;
					// Impediment succeeds only if the attacker's impediment plus a 1 to 100 roll,
					// minus 10 or 20 for distance, is strictly greater than the defender's recover
					// value plus 50.
					int atk_act = cs_atk.GetImpediment(log) + rnd.Next(100) + 1;
					int acta = 0;
					switch (distance) {
					case 2: acta = 10;  break;
					case 3: acta = 20;  break;
					}
					log.AddLineDetails("(行動修正 攻撃側=" + atk_act + ", 距離修正=" + acta + 
						", 防御側=" + def_def + ")");
					atk_act -= acta;
					if (atk_act > def_def) {
						FightActionImpedable fae = (FightActionImpedable)cmd;
						fae.IsImpeded = true;
					}
				}
			}
		}

		protected void AttackHit(CharStatus cs_atk, AttackParameter ap, CharStatus cs_def, int atk, RpgLogger log, Random rnd)
		{
			log.AddLine("命中");
			int dmg = ap.CalcDamage(rnd);
			log.AddLineDetails("(基本ダメージ = " + dmg + ")");
			int rate_cri = ap.CriticalProbability;
			// The defender judges the critical. On a critical against a non-immune defender,
			// damage is multiplied before the distance cut. For example, 12 damage at rate 3
			// becomes 36, and at distance 3 it loses 36 / 5 = 7, leaving 29.
			bool is_cri = cs_def.JudgeCritical(rate_cri, rnd, log);
			if (is_cri == true) {
				if (!cs_def.IsCriticalImmunity()) {
					log.AddLine(cs_def.CharName + "は急所をつかれた");
					int drate = ap.CriticalRate;
					dmg *= drate;
					log.AddDetails("(クリティカル倍率 = " + drate + ")");
					log.AddLineDetails("(ダメージ = " + dmg + ")");
				}else{
					log.AddLine(cs_def.CharName + "に急所攻撃は効かなかった");
				}
			}
			int distance = cs_atk.GetDistance(cs_def);
			switch (distance) {
			case 2:
				int cut1pcnt = dmg / 10;
				if (cut1pcnt == 0) {
					cut1pcnt = 1;
				}
				dmg -= cut1pcnt;
				log.AddLineDetails("(遠隔攻撃 1割り = " + cut1pcnt + ")");
				break;
			case 3:
				int cut2pcnt = dmg / 5;
				if (cut2pcnt == 0) {
					cut2pcnt = 1;
				}
				dmg -= cut2pcnt;
				log.AddLineDetails("(遠隔攻撃 2割り = " + cut2pcnt + ")");
				break;
			}
			if (!cs_def.PhysicalDamage(dmg, false, true, false, is_cri, log)) {		//通った! is_blocked = false
				return;
			}
			if (ap.RefWeapon != null) {
				ap.RefWeapon.AttackHitAnnex(cs_atk, cs_def, is_cri, log, rnd);	//飛び道具も含めます
			}
			if (cs_def.CheckVitalDead(log)) {
				return;
			}
			FightAction cmd = cs_def.FightActions.CurrentAction;
			if (cmd is FightActionImpedable) {
				if (ConditionParamBerserk.GetBerserk(cs_def) == 0) {
					// Same impediment test as a block, except that GetDefenseRecover is called
					// with false here instead of true.
					int def_def = cs_def.GetDefenseRecover(false, log) + 50;
					int atk_act = cs_atk.GetImpediment(log) + rnd.Next(100) + 1;
					int acta = 0;
					switch (distance) {
					case 2: acta = 10;  break;
					case 3: acta = 20;  break;
					}
					log.AddLineDetails("(行動修正 攻撃側=" + atk_act + ", 距離修正=" + acta + 
						", 防御側=" + def_def + ")");
					atk_act -= acta;
					if (atk_act > def_def) {
						FightActionImpedable fae = (FightActionImpedable)cmd;
						fae.IsImpeded = true;
					}
				}
			}
		}

	}
}
