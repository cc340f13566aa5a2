/*
 * Drives the player script through typed keys and mouse axes. It covers walking and sprint speeds
 * along the facing, dodge costs and the conditions for a dodge, mouse look, Q target lock, the
 * sword's out-and-back states and the cut on the boss, stamina regain, the health clamp and the
 * rate limit on the hurt sound.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void WalkSprintAndDodgeGoAlongTheFacingAtTheSameHeight()
	{
		Start(1);
		var body = Player.rigidbody;
		Run(60, KeyCode.W);
		// In level 1 the player faces -z, so walking forward gives a negative z velocity; 60
		// frames is one second of game time.
		Assert.Equal(-5, body.velocity.z, 2);
		Run(60, KeyCode.W, KeyCode.LeftShift);
		Assert.Equal(-8, body.velocity.z, 2);
		Assert.Equal(93, Player.stamina, 0);
		Run(1, KeyCode.W, KeyCode.Space);
		// Stamina goes from 93 to 58 here, so the dodge costs 35.
		Assert.Equal(58, Player.stamina, 0);
		Assert.True(body.velocity.z < -12);
		Assert.Equal(0, Player.transform.position.y);
		Assert.Equal(0, Player.transform.position.x, 3);
	}

	[Fact]
	public void NoDodgeWithoutOver35StaminaNorWhileSprinting()
	{
		Start(1);
		Run(30, KeyCode.W);
		// Set below the 35 that a dodge costs, so the following Space must leave stamina
		// unchanged.
		Player.stamina = 30;
		Run(1, KeyCode.W, KeyCode.Space);
		Assert.Equal(30, Player.stamina, 0);
		Player.stamina = 90;
		Run(1, KeyCode.W, KeyCode.LeftShift);
		Run(1, KeyCode.W, KeyCode.LeftShift, KeyCode.Space);
		Assert.Equal(90, Player.stamina, 0);
	}

	[Fact]
	public void MouseTurnsBodyAndCameraAndQLocksOntoTheBoss()
	{
		Start(0);
		var camera = GameObject.Find("Main Camera").transform;
		Input.axes["Mouse X"] = 1;
		Input.axes["Mouse Y"] = 1;
		Run(45);
		Input.axes.Clear();
		// Holding Mouse X at 1 for 45 frames gives 90 degrees of yaw. A pitch of 315 is -45, which
		// in this Euler order tips the camera up.
		Assert.Equal(90, Player.transform.localEulerAngles.y, 1);
		Assert.Equal(315, camera.localEulerAngles.x, 1);
		// Q is held for a single frame, so GetKeyDown toggles the lock once; the 119 frames after
		// it give the turn toward the boss time to settle.
		Run(1, KeyCode.Q);
		Run(119);
		Assert.True(Find<LookScript>("PlayerMain").TargetLock);
		Assert.InRange(Player.transform.localEulerAngles.y, 0, 1);
		// The boss stands 3.4 up and 20 ahead: about 9.6 degrees up.
		Assert.InRange(camera.localEulerAngles.x, 350, 351);
		Run(1, KeyCode.Q);
		Assert.False(Find<LookScript>("PlayerMain").TargetLock);
	}

	[Fact]
	public void SwordSwingsOutAndBackCostingStaminaAndCuttingTheBossInRange()
	{
		Start(0);
		// Shots and a puddle wear the player down by the boss; without the HUD nothing pauses.
		UnityEngine.Object.Destroy(GameObject.Find("GUI"));
		Run(228, KeyCode.W);
		Run(60);
		var sword = Find<Sword_1>("Sword");
		Run(1, KeyCode.Mouse0);
		Assert.Equal(1, sword.state);
		Assert.Equal(99.7f, Find<Boss_1>("Boss").GetHealth(), 4);
		Assert.Equal(90, Player.stamina, 0);
		// The swing goes from state 1 out to state 2 on the way back, and then to rest at state 0.
		Run(120);
		Assert.Equal(2, sword.state);
		Run(300);
		Assert.Equal(0, sword.state);
		Assert.Equal(1, Count("sound: boss hit"));
	}

	[Fact]
	public void NoNewSwingMidWayAndNoCutOutOfRange()
	{
		Start(0);
		// Far behind the world origin, at about the boss's own distance from it.
		Run(240, KeyCode.S);
		Run(60);
		Run(1, KeyCode.Mouse0);
		Run(1);
		// This second press comes mid-swing; stamina stays at 90, so only the first swing cost its
		// 10.
		Run(1, KeyCode.Mouse0);
		Assert.Equal(90, Player.stamina, 0);
		Assert.Equal(100, Find<Boss_1>("Boss").GetHealth());
	}

	[Fact]
	public void StaminaRegainsUpTo100HealthClampsAndHurtSoundsOnceASecond()
	{
		Start(0);
		Run(61);
		Assert.Equal(100, Player.stamina);
		// Stamina clamps at 0 rather than going negative; one second later it has regained 8.
		Player.EffectStamina(-150);
		Assert.Equal(0, Player.stamina);
		Run(60);
		Assert.Equal(8, Player.stamina, 3);
		Player.EffectHealth(50);
		Run(1);
		Assert.Equal(100, Player.health);
		Player.EffectHealth(-10);
		Run(1);
		// Coming one frame after the last hit, this one must make no sound.
		Player.EffectHealth(-10);
		Assert.Equal(1, Count("sound: hurt"));
		Assert.Matches(@"sound: hurt pitch (0\.[7-9]|1\.[0-3])", Log);
		Run(60);
		// Health clamps at 0, and since more than a second has passed, a second hurt sound plays.
		Player.EffectHealth(-300);
		Run(1);
		Assert.Equal(0, Player.health);
		Assert.Equal(2, Count("sound: hurt"));
	}
}
