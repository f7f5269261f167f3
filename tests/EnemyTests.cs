/*
 * Checks the fighting in a level: an enemy fighter's chase and half-second attack rhythm, its hit
 * reaction and dying stop, the player's health bar under blows, an enemy's removal at its hit
 * total, the animal kill scene and the attack buttons. Tests add their own bodies to the shared
 * scene reached through gamePlay and start the level where the player must be in place. They step
 * game time with Frames and Seconds, then read back flags, Animator bools, scales and active
 * states.
 */
using Invector.CharacterController;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest {

	/// <summary>
	/// A bare fighter at the given spot; its chase shows in the NavMeshAgent destination and its
	/// attacks in the punch and kick flags.
	/// </summary>
	EnemyControl Fighter (string tag, Vector3 position) {
		GameObject body = new GameObject ("Fighter") { tag = tag };
		body.transform.position = position;
		body.AddComponent<Animator> ();
		body.AddComponent<NavMeshAgent> ();
		EnemyControl fighter = body.AddComponent<EnemyControl> ();
		fighter.RotatonDamping = 2;
		return fighter;
	}

	[Fact]
	public void FighterChasesThenAttacksOncePerHalfSecond () {
		StartLevel ();
		EnemyControl fighter = Fighter ("Untagged", new Vector3 (0, 0, 25));
		Frames (2);
		Assert.Equal (gamePlay.SelectedCar.transform.position, fighter.agent.destination);
		Assert.True (fighter.GetComponent<Animator> ().GetBool ("Run"));
		// Moved close, the fighter must stop running and pick exactly one of punch or kick.
		fighter.transform.position = new Vector3 (0, 0, 7);
		Frames (1);
		Assert.False (fighter.GetComponent<Animator> ().GetBool ("Run"));
		Assert.True (fighter.punch != fighter.kick);
		// With both flags cleared, neither is set 0.4 s on and one is set by 0.6 s, so attacks
		// come half a second apart.
		fighter.punch = fighter.kick = false;
		Seconds (0.4f);
		Assert.False (fighter.punch || fighter.kick);
		Seconds (0.2f);
		Assert.True (fighter.punch || fighter.kick);
	}

	[Fact]
	public void AFighterInItsHitReactionDoesNotAttackAndADyingOneStopsTurning () {
		StartLevel ();
		EnemyControl fighter = Fighter ("Enemy", new Vector3 (3, 0, 5));
		Enemy enemy = fighter.gameObject.AddComponent<Enemy> ();
		// Hit on the Animator marks the hit reaction, during which no attack may start, though the
		// fighter still turns.
		fighter.GetComponent<Animator> ().SetBool ("Hit", true);
		Frames (2);
		Assert.False (fighter.punch || fighter.kick);
		Quaternion turned = fighter.transform.rotation;
		Assert.NotEqual (Quaternion.identity, turned);
		enemy.EnemyContol = false;
		Frames (2);
		Assert.Equal (turned, fighter.transform.rotation);
	}

	[Fact]
	public void BlowsThatMatchTheLimbShrinkTheHealthBarUntilTheCharacterDies () {
		StartLevel ();
		PlayerHealths fist = new GameObject ("Fist").AddComponent<PlayerHealths> ();
		fist.punch = true;
		fist.control = Fighter ("Untagged", new Vector3 (0, 0, 100));
		fist.gameplay = gamePlay;
		// A fist meeting a kicking fighter does no damage, so the bar stays at 100.
		fist.control.kick = true;
		Trigger (fist, Player ());
		Assert.Equal (100, gamePlay.Scale.localScale.x);
		// Each round sets the fighter punching again and lands two touches. The bar loses 12 a
		// round: 88 after one, and 100 - 108 = -8 after nine, by which point the character is
		// dead.
		for (int i = 1; i <= 9; i++) {
			fist.control.punch = true;
			Trigger (fist, Player ());
			Trigger (fist, Player ());
			Assert.Equal (100 - 12 * i, gamePlay.Scale.localScale.x);
		}
		Assert.True (gamePlay.SelectedCar.GetComponent<Animator> ().GetBool ("dead"));
		Seconds (2.9f);
		Assert.False (gamePlay.FailedScreen.activeSelf);
		Seconds (0.2f);
		Assert.True (gamePlay.FailedScreen.activeSelf);
	}

	[Fact]
	public void EnemyReactsToEachHitAndIsRemovedAtTotalCount () {
		GameObject body = new GameObject ("Enemy");
		Animator animator = body.AddComponent<Animator> ();
		Enemy enemy = body.AddComponent<Enemy> ();
		enemy.Hit = body.AddComponent<AudioSource> ();
		enemy.MMIcon = Icon (enemy);
		// No level is started here; one frame runs the Enemy's Start before its count changes.
		Frames (1);
		enemy.count = 1;
		Frames (1);
		Assert.True (animator.GetBool ("Hit") && enemy.Hit.isPlaying);
		Seconds (0.6f);
		Assert.False (animator.GetBool ("Hit"));
		// Reaching TotalCount plays Dead. Within 3.5 s the body leaves the scene, which the
		// engine's existence test reads as false, and its icon is removed.
		enemy.count = enemy.TotalCount;
		Frames (1);
		Assert.True (animator.GetBool ("Dead"));
		Seconds (3.5f);
		Assert.False (body);
		Assert.Equal ("removed", enemy.MMIcon.state);
	}

	[Fact]
	public void AnimalKillShowsTheKillSceneAndTheLastOneCompletesTheLevel () {
		// The animal is set up before StartLevel, since enemies are counted at the start; 30 of
		// 120 health gives a bar scale of 0.25.
		gamePlay.LevelsInfo [0].isSmallEnemy = true;
		GameObject body = new GameObject ("Animal") { tag = "Respawn" };
		Emerald_Animal_AI ai = body.AddComponent<Emerald_Animal_AI> ();
		ai.startingHealth = 120;
		ai.currentHealth = 30;
		ReduceHealth health = body.AddComponent<ReduceHealth> ();
		health.Scale = new GameObject ("AnimalHealthBar").transform;
		health.item = Icon (health);
		health.reduceonce = gamePlay;
		StartLevel ();
		Assert.Equal (0.25f, health.Scale.localScale.x);
		ai.currentHealth = 0;
		Frames (1);
		GameObject killScene = gamePlay.SelectedCar.GetComponent<EstablishStat> ().Player;
		Assert.Equal ("removed", health.item.state);
		Assert.Equal (0, gamePlay.Enemies);
		Frames (1);
		Assert.Equal ("0/1", gamePlay.Count.text);
		Assert.False (gamePlay.cam.activeSelf || gamePlay.RCCCanvas.activeSelf);
		Assert.True (killScene.activeSelf);
		Seconds (4);
		Assert.True (gamePlay.cam.activeSelf && gamePlay.RCCCanvas.activeSelf);
		Assert.False (killScene.activeSelf || gamePlay.LevelCompleteScreen.activeSelf);
		Seconds (0.5f);
		Assert.True (gamePlay.LevelCompleteScreen.activeSelf);
	}

	[Fact]
	public void AttackControlsAndComboKick () {
		StartLevel ();
		PlayerWeapon3rdPerson weapon = gamePlay.SelectedCar.GetComponent<PlayerWeapon3rdPerson> ();
		vThirdPersonController controller = gamePlay.SelectedCar.GetComponent<vThirdPersonController> ();
		Animator animator = gamePlay.SelectedCar.GetComponent<Animator> ();
		gamePlay.EnableHit ();
		Assert.True (weapon.Attack && !controller.Flying);
		Assert.True (gamePlay.SelectedCar.GetComponent<Animation> ().IsPlaying ("bite"));
		gamePlay.DisableHit ();
		Assert.True (!weapon.Attack && controller.Flying);
		// ComboKick has a cooldown: a click 0.5 s after the first is ignored, and one 1.1 s after
		// is taken.
		gamePlay.ComboKickClick ();
		Assert.True (animator.GetBool ("ComboKick"));
		Seconds (0.5f);
		animator.SetBool ("ComboKick", false);
		gamePlay.ComboKickClick ();
		Assert.False (animator.GetBool ("ComboKick"));
		Seconds (0.6f);
		gamePlay.ComboKickClick ();
		Assert.True (animator.GetBool ("ComboKick"));
		// After a kill, attack mode stays on.
		gamePlay.EnemyCheck ();
		gamePlay.DisableHit ();
		Assert.True (weapon.Attack);
	}
}
