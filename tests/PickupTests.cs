/*
 * Checks what the player's touches and a few buttons set off: the coin, objects that are not the
 * player, water that ends the game, and the die-then-fail path. It also covers rescue pickups and
 * drop-offs, the rescue helper, checkpoints, props that explode on collision, the hidden end
 * animation and minimap icons. Triggers go through Trigger, and collisions through SendMessage,
 * which reaches each component's handler, private ones too. Icons are read back as the shown,
 * hidden or removed state the minimap item records, and a removed object as false from the
 * engine's existence test.
 */
using UnityEngine;
using Xunit;

public class PickupTests : SceneTest {

	[Fact]
	public void CoinPickupAddsFiveCoins () {
		// Starting from 10 saved coins, one pickup saves and shows 15, plays its sound and
		// switches the coin off.
		PlayerPrefs.SetInt ("Coins", 10);
		StartLevel ();
		Trigger (coin, Player ());
		Assert.Equal (15, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("15", gamePlay.coin.text);
		Assert.True (coin.audioSource.isPlaying);
		Assert.False (coin.gameObject.activeSelf);
	}

	[Fact]
	public void AnObjectThatIsNotThePlayerTriggersNothing () {
		StartLevel ();
		// A body tagged Untagged stands for any object that is not the player.
		Collider rock = Body ("Untagged");
		Trigger (coin, rock);
		Trigger (destination, rock);
		Assert.True (coin.gameObject.activeSelf && gamePlay.SelectedCar.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Coins"));
		Assert.False (gamePlay.LevelHelpCompleteScreen.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheFailedScreen () {
		StartLevel ();
		GameOverCalled water = new GameObject ("Water").AddComponent<GameOverCalled> ();
		water.std = gamePlay;
		Trigger (water, Player ());
		Assert.True (gamePlay.FailedScreen.activeSelf);
		Assert.False (gamePlay.SelectedCar.activeSelf);
	}

	[Fact]
	public void GameFinishYesPlaysDieThenFailsTheLevel () {
		StartLevel ();
		// die plays first, and the failed screen follows about 3 seconds later.
		gamePlay.GameFinishYes ();
		Assert.True (gamePlay.SelectedCar.GetComponent<Animation> ().IsPlaying ("die"));
		Seconds (2.9f);
		Assert.False (gamePlay.FailedScreen.activeSelf);
		Seconds (0.2f);
		Assert.True (gamePlay.FailedScreen.activeSelf);
	}

	/// <summary>
	/// count ties the pickup to a helper and a drop-off target: pickup 0 switches on helper 0 and,
	/// once delivered, target 0.
	/// </summary>
	RescueLoader Pickup (int count, RescueCheck dropOff) {
		RescueLoader pickup = new GameObject ("Pickup" + count).AddComponent<RescueLoader> ();
		pickup.count = count;
		pickup.gameplay = gamePlay;
		pickup.destiny = dropOff.gameObject;
		pickup.MMIcon = Icon (pickup);
		return pickup;
	}

	[Fact]
	public void RescuePickupsAndDropOffsCompleteTheLevel () {
		StartLevel ();
		GameObject[] helpers = gamePlay.SelectedCar.GetComponent<PlayerEnable> ().Players;
		RescueCheck dropOff = new GameObject ("DropOff").AddComponent<RescueCheck> ();
		dropOff.gameplay = gamePlay;
		dropOff.MMIcon = Icon (dropOff);
		dropOff.Players = new[] { dropOff.gameObject, new GameObject ("DropOff2") };
		dropOff.TargetPlayer = new[] { new GameObject ("Target1"), new GameObject ("Target2") };
		// The drop-off starts off and should come on only once a pickup is made.
		dropOff.gameObject.SetActive (false);
		RescueLoader[] pickups = { Pickup (0, dropOff), Pickup (1, dropOff) };
		// This frame starts the pickups. The drop-off, being off, starts only once a pickup
		// switches it on.
		Frames (1);
		Trigger (pickups [0], Player ());
		Frames (1);
		Assert.True (helpers [0].activeSelf && dropOff.gameObject.activeSelf);
		Assert.False (helpers [1].activeSelf || pickups [0].gameObject.activeSelf || dropOff.TargetPlayer [0].activeSelf);
		Assert.Equal ("removed", pickups [0].MMIcon.state);
		Assert.Equal ("shown", dropOff.MMIcon.state);
		Trigger (dropOff, Player ());
		Assert.False (helpers [0].activeSelf);
		Assert.True (dropOff.TargetPlayer [0].activeSelf);
		Assert.Equal ("hidden", dropOff.MMIcon.state);
		// Even with a second touch 0.3 s on, one delivery leaves the level open. By 1 s the
		// drop-off has switched itself off and turned on DropOff2.
		Seconds (0.3f);
		Trigger (dropOff, Player ());
		Seconds (0.7f);
		Assert.True (dropOff.Players [1].activeSelf);
		Assert.False (gamePlay.LevelHelpCompleteScreen.activeSelf);
		Assert.False (dropOff.gameObject.activeSelf);
		// The second pickup and delivery use index 1, and 0.7 s later the level is complete.
		Trigger (pickups [1], Player ());
		Assert.True (helpers [1].activeSelf);
		Trigger (dropOff, Player ());
		Assert.True (dropOff.TargetPlayer [1].activeSelf);
		Seconds (0.7f);
		Assert.True (gamePlay.LevelHelpCompleteScreen.activeSelf);
	}

	[Fact]
	public void RescueEnableShowsTheHelperAndOpensTheDestination () {
		StartLevel ();
		// This is set before the frame that starts the rescue, and that frame must leave the
		// destination hidden.
		gamePlay.LevelInfo.Resc1 = true;
		RescueEnable rescue = new GameObject ("Rescue").AddComponent<RescueEnable> ();
		rescue.gameplay = gamePlay;
		rescue.Model = new GameObject ("Model");
		rescue.Destination = new GameObject ("Destination");
		Frames (1);
		Assert.False (rescue.Destination.activeSelf);
		Trigger (rescue, Player ());
		Assert.True (gamePlay.SelectedCar.GetComponent<PlayerEnable> ().Players [0].activeSelf);
		Assert.True (rescue.Destination.activeSelf);
		Assert.False (rescue.Model.activeSelf || rescue);
	}

	[Fact]
	public void CheckpointsOpenTheNextStageOrCompleteTheLevel () {
		StartLevel ();
		MidPointCheck midPoint = new GameObject ("MidPoint").AddComponent<MidPointCheck> ();
		midPoint.MMIcon = Icon (midPoint);
		midPoint.Next = new GameObject ("Stage2");
		GameCompleteRescue end = new GameObject ("End").AddComponent<GameCompleteRescue> ();
		end.MMIcon = Icon (end);
		end.gameplay = gamePlay;
		Frames (1);
		Assert.False (midPoint.Next.activeSelf);
		// The checkpoints are set off here by a body tagged Player1.
		Collider rescued = Body ("Player1");
		Trigger (midPoint, rescued);
		Assert.True (midPoint.Next.activeSelf);
		Assert.False (midPoint);
		Assert.Equal ("removed", midPoint.MMIcon.state);
		Trigger (end, rescued);
		Assert.Equal ("removed", end.MMIcon.state);
		Assert.True (gamePlay.LevelHelpCompleteScreen.activeSelf);
	}

	/// <summary>
	/// A kinematic barrel whose explosion is a hidden object carrying DestroyObject; one frame
	/// starts the barrel.
	/// </summary>
	Environmentcollision Prop (bool sting) {
		GameObject explosion = new GameObject ("Explosion");
		explosion.AddComponent<DestroyObject> ();
		explosion.SetActive (false);
		Environmentcollision prop = new GameObject ("Barrel").AddComponent<Environmentcollision> ();
		prop.transform.position = new Vector3 (1, 2, 3);
		prop.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		prop.audioSource = prop.gameObject.AddComponent<AudioSource> ();
		prop.ExplosionParticle = explosion;
		prop.Sting = sting;
		Frames (1);
		return prop;
	}

	[Fact]
	public void APropHitByThePlayerMovesExplodesOnceAndFreezesAgain () {
		Environmentcollision prop = Prop (false);
		Rigidbody body = prop.GetComponent<Rigidbody> ();
		GameObject prefab = prop.ExplosionParticle;
		Collision hit = new Collision { gameObject = gamePlay.SelectedCar };
		// A player hit frees the body, plays the sound and swaps ExplosionParticle for a clone
		// placed at the prop's position.
		prop.gameObject.SendMessage ("OnCollisionEnter", hit);
		GameObject explosion = prop.ExplosionParticle;
		Assert.False (body.isKinematic);
		Assert.True (prop.audioSource.isPlaying);
		Assert.NotSame (prefab, explosion);
		Assert.Equal (prop.transform.position, explosion.transform.position);
		// A second hit on a prop without Sting makes no new explosion.
		prop.gameObject.SendMessage ("OnCollisionEnter", hit);
		Assert.Same (explosion, prop.ExplosionParticle);
		prop.gameObject.SendMessage ("OnCollisionExit", hit);
		// The clone is a new active object, so its DestroyObject starts, unlike the hidden
		// original's. By 3.1 s the clone is gone, and by 10.1 s after the exit the body is
		// kinematic again.
		Seconds (3.1f);
		Assert.False (explosion || body.isKinematic);
		Seconds (7);
		Assert.True (body.isKinematic);
	}

	[Fact]
	public void AStingPropExplodesOnEveryHit () {
		Environmentcollision prop = Prop (true);
		Collision hit = new Collision { gameObject = gamePlay.SelectedCar };
		prop.gameObject.SendMessage ("OnCollisionEnter", hit);
		GameObject first = prop.ExplosionParticle;
		prop.gameObject.SendMessage ("OnCollisionEnter", hit);
		Assert.NotSame (first, prop.ExplosionParticle);
		Assert.True (first && prop.ExplosionParticle);
	}

	[Theory]
	[InlineData ("Box01", "Untagged")]
	[InlineData ("Crate", "Respawn")]
	public void BoxAndRespawnObjectsMoveAPropWithoutExplosion (string name, string tag) {
		Environmentcollision prop = Prop (false);
		// A body named Box01 or tagged Respawn frees the prop but plays no sound, so there is no
		// explosion.
		prop.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject (name) { tag = tag } });
		Assert.False (prop.GetComponent<Rigidbody> ().isKinematic || prop.audioSource.isPlaying);
	}

	[Fact]
	public void TheEndAnimationStartsHidden () {
		Environmenr environment = new GameObject ("Environment").AddComponent<Environmenr> ();
		environment.EndAnim = new GameObject ("EndAnim");
		Frames (1);
		Assert.False (environment.EndAnim.activeSelf);
	}

	[Fact]
	public void MinimapIconShowsAndHides () {
		CarShowHide car = new GameObject ("Car").AddComponent<CarShowHide> ();
		car.MMIcon = Icon (car);
		car.Hide ();
		Assert.Equal ("hidden", car.MMIcon.state);
		car.Show ();
		Assert.Equal ("shown", car.MMIcon.state);
	}
}
