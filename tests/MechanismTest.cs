/*
 * Exercises the moving and interactive parts of level 1: enemies, the switch and door, the trigger
 * area, the fan, platforms, hazards, the camera, the map viewport and parallax. Most checks read
 * positions, colliders, sprite colours or Animator values after a set wait. Several facts die and
 * respawn to show that replay puts things back.
 */
using UnityEngine;
using Xunit;

public class MechanismTest : GameTest {
	/// <summary>
	/// Puts the player above the enemy at x 25, then enters and leaves the area in the same step,
	/// which counts as one stomp.
	/// </summary>
	static void Stomp (string area) {
		Find ("Level/Player").transform.position = new Vector3 (25, 2, 0);
		Engine.Hit ("Level/Player", area);
		Engine.Leave ("Level/Player", area);
	}

	static object Animated (string path, string name) {
		object value;
		// Gives null for a parameter that was never set, so a later false can be told apart from
		// nothing having happened.
		return Find (path).GetComponent<Animator> ().values.TryGetValue (name, out value) ? value : null;
	}

	[Fact]
	public void StompsKillEnemiesTouchesHurtAndReplayBringsThemBack () {
		Boot ();
		Enter (1);
		Stomp ("Level/Enemy/EnemyArea");
		// One stomp only wounds the enemy, turning it orange, and bounces the player up at 10.
		Assert.Equal (new Color (1, 0.5f, 0), Find ("Level/Enemy").GetComponent<SpriteRenderer> ().color);
		Assert.Equal (10, Velocity ().y);
		// A second stomp kills it: the enemy loses its Hurt part, Door2 opens, and the enemy is
		// gone half a second later.
		Stomp ("Level/Enemy/EnemyArea");
		Assert.Null (Find ("Level/Enemy/Hurt"));
		Assert.Equal (true, Animated ("Level/Door2", "isOpen"));
		Engine.Wait (0.5f);
		Assert.Null (Find ("Level/Enemy"));
		// A single hit on the caterpillar's head kills it.
		Engine.Hit ("Level/Player", "Level/Caterpillar/Head");
		Assert.Equal (10, Velocity ().y);
		Assert.Equal (true, Animated ("Level/Caterpillar", "isDead"));
		Engine.Wait (3);
		Assert.Null (Find ("Level/Caterpillar"));
		Die ();
		Engine.Wait (1);
		// After the respawn both enemies are back and Door2 is shut again.
		Assert.NotNull (Find ("Level/Caterpillar/Head"));
		Assert.Equal (false, Animated ("Level/Door2", "isOpen"));
		Engine.Hit ("Level/Player", "Level/Enemy/Hurt");
		// Touching the enemy's Hurt part deactivates the player.
		Assert.False (Find ("Level/Player").GetComponent<Player> ().CheckActivate ());
		Assert.True (Printed ("[audio] dead"));
	}

	[Fact]
	public void SwitchOpensTheDoorUntilReleasedAndTheTriggerAreaTurnsItsTargetsOnForAWhile () {
		Boot ();
		Enter (1);
		Engine.Hit ("Level/Player", "Level/Switch");
		Assert.Equal (true, Animated ("Level/Door", "isOpen"));
		Assert.Equal ("switch_pressed", Find ("Level/Switch").GetComponent<SpriteRenderer> ().sprite.name);
		Engine.Wait (3);
		// The door stays open for as long as the player stands on the switch.
		Assert.Equal (true, Animated ("Level/Door", "isOpen"));
		Assert.True (Find ("Level/Wall").GetComponent<Collider2D> ().enabled);
		Engine.Leave ("Level/Player", "Level/Switch");
		// After the player steps off, 2.1 s is enough for the switch to time out.
		Engine.Wait (2.1f);
		Assert.Equal (false, Animated ("Level/Door", "isOpen"));
		Assert.Equal ("switch_release", Find ("Level/Switch").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (Printed ("[audio] tick_timeout"));
		// The wall's collider is on while the switch is held and off once it times out.
		Assert.False (Find ("Level/Wall").GetComponent<Collider2D> ().enabled);
		Engine.Hit ("Level/Player", "Level/TriggerArea");
		Assert.NotNull (Find ("Level/Bonus/Gem1"));
		// The trigger area shows its bonus and makes the wall opaque; about three seconds later
		// the bonus is gone and the wall is dim again.
		Assert.Equal (1, Find ("Level/Wall").GetComponent<SpriteRenderer> ().color.a);
		Engine.Wait (3.1f);
		Assert.Null (Find ("Level/Bonus/Gem1"));
		Assert.Equal (0.5f, Find ("Level/Wall").GetComponent<SpriteRenderer> ().color.a);
		Engine.Send ("Level/Fan", "TurnOnFinish");
		Engine.Wait (1.1f);
		// A second after the fan finishes turning on it is off, and half a second after it
		// finishes turning off it is on again.
		Assert.Equal (false, Animated ("Level/Fan", "isOpen"));
		Engine.Send ("Level/Fan", "TurnOffFinish");
		Engine.Wait (0.6f);
		Assert.Equal (true, Animated ("Level/Fan", "isOpen"));
	}

	[Fact]
	public void PlatformsMoveFallCrackPushAndCarry () {
		Boot ();
		Enter (1);
		Engine.Wait (0.2f);
		// After 0.2 s the lift and the slider lie strictly between their ends, so both are moving.
		Assert.InRange (Find ("Level/Lift").transform.position.y, 2.1f, 4.9f);
		Assert.InRange (Find ("Level/Slider").transform.position.x, 70.1f, 73.9f);
		Find ("Level/Player").transform.position = new Vector3 (80, 2, 0);
		Engine.Wait (0.04f);
		// Standing near x 80 hands the falling block over to physics.
		Assert.False (Find ("Level/FallingBlock").GetComponent<Rigidbody2D> ().isKinematic);
		Find ("Level/Player").transform.position = new Vector3 (85, 1.75f, 0);
		Engine.Hit ("Level/Player", "Level/Elevator");
		Engine.Wait (0.1f);
		// The elevator sinks under the player and returns to y 1 once the player leaves.
		Assert.True (Find ("Level/Elevator").transform.position.y < 1);
		Find ("Level/Player").transform.position = new Vector3 (0, 0.5f, 0);
		Engine.Wait (1);
		Assert.Equal (1, Find ("Level/Elevator").transform.position.y);
		Engine.Hit ("Level/Player", "Level/Crack");
		Assert.True (Find ("Level/Crack/Shake").GetComponent<Shake> ().enabled);
		Engine.Wait (1.1f);
		// The crack shakes, opens after just over a second, and closes again two seconds later.
		Assert.False (Find ("Level/Crack").GetComponent<Collider2D> ().enabled);
		Assert.True (Printed ("[audio] crack"));
		Engine.Wait (2);
		Assert.True (Find ("Level/Crack").GetComponent<Collider2D> ().enabled);
		Engine.Hit ("Level/Player", "Level/Spring");
		// The spring launches the player at 24.
		Assert.Equal (24, Velocity ().y);
		Find ("Level/Player").transform.position = new Vector3 (100, 2.6f, 0);
		Engine.Wait (0.04f);
		// With the player above it, the one-way platform turns solid.
		Assert.False (Find ("Level/OneWay").GetComponent<Collider2D> ().isTrigger);
		Find ("Level/Band").transform.position = new Vector3 (112, 1, 0);
		// The crate is a child of the band, so moving the band carries the crate.
		Assert.Equal (112, Find ("Level/Band/Crate").transform.position.x);
		Engine.Hit ("Level/Player", "Level/Barrel");
		Find ("Level/Barrel").transform.position = new Vector3 (115, -4, 0);
		Engine.Wait (0.04f);
		// A barrel pushed below the level is destroyed.
		Assert.Null (Find ("Level/Barrel"));
		Assert.NotEqual (0, Find ("Level/Saw").transform.eulerAngles.z);
		Die ();
		Engine.Wait (1);
		// Respawn rebuilds the barrel and puts the falling block back where it started.
		Assert.Equal (new Vector3 (115, 0.5f, 0), Find ("Level/Barrel").transform.position);
		Assert.Equal (new Vector3 (80, 1, 0), Find ("Level/FallingBlock").transform.position);
	}

	[Fact]
	public void CameraFollowsFocusesAndTheViewportAndParallaxFollowTheirInputs () {
		Boot ();
		Enter (1);
		Find ("Level/Player").transform.position = new Vector3 (10, 0.5f, 0);
		Engine.Wait (0.1f);
		// Precision 3 compares to three decimal places: with the player at x 10, the camera sits
		// at 8.
		Assert.Equal (8, Camera.main.transform.position.x, 3);
		Engine.Hit ("Level/Player", "Level/TriggerArea");
		Engine.Wait (1);
		// The trigger area takes control away while the camera pans.
		Assert.False (Ego.MoveEnabled);
		Assert.InRange (Camera.main.transform.position.x, 8.1f, 58);
		Engine.Wait (1.1f);
		// After about two seconds, control and the follow target both return to the player.
		Assert.True (Ego.MoveEnabled);
		Assert.Same (Find ("Level/Player"), Ego.CameraFollow.target);
		Camera map = Find ("Level/MapCamera").GetComponent<Camera> ();
		Engine.Wait (0.1f);
		Vector3 view = Camera.main.transform.position;
		Find ("Level/ViewTopLeft").transform.position = view + new Vector3 (-4, 2, 10);
		Find ("Level/ViewBottomRight").transform.position = view + new Vector3 (4, -2, 10);
		Engine.Wait (0.02f);
		// An 8 by 4 view around the main camera gives the map camera this normalised rect.
		Assert.Equal (new Rect (0.26f, 0.3f, 0.48f, 0.4f).ToString (), map.rect.ToString ());
		Find ("Level/Parallax").GetComponent<ParallaxScroll> ().offset = 10;
		Engine.Wait (0.02f);
		// The same offset moves the foreground three times as far as the background.
		Assert.Equal (0.6f, Find ("Level/Parallax/Foreground").GetComponent<SpriteRenderer> ().material.mainTextureOffset.x, 3);
		Assert.Equal (0.2f, Find ("Level/Parallax/Background").GetComponent<SpriteRenderer> ().material.mainTextureOffset.x, 3);
	}
}
