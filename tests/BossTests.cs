using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Play
{
	[Fact]
	public void BossFiresFireballsOnItsTimer()
	{
		Start(0);
		Run(120);
		Assert.Null(Spawned("FireBall"));
		// Twenty seconds: ten shots, of which about one in five is a shriek that the range stops.
		var fired = new HashSet<GameObject>();
		for (int i = 0; i < 1200; i++)
		{
			Run(1);
			fired.UnionWith(Engine.scene.Where(g => g.name == "FireBall(Clone)"));
		}
		Assert.InRange(fired.Count, 1, 10);
	}

	[Fact]
	public void BossSoundsWhenHitAndIsRemovedFiveSecondsAfterDeath()
	{
		Start(0);
		// Without the HUD nothing pauses the clock at the boss's death.
		UnityEngine.Object.Destroy(GameObject.Find("GUI"));
		Run(70);
		var boss = Find<Boss_1>("Boss");
		boss.effectHealth(-50);
		boss.effectHealth(-50);
		Run(1);
		Assert.Equal(1, Count("sound: boss hit"));
		Assert.Equal(1, Count("sound: boss death"));
		Run(295);
		Assert.NotNull(GameObject.Find("Boss"));
		Run(5);
		Assert.Null(GameObject.Find("Boss"));
	}

	[Fact]
	public void SpawnerFiresFireballsBeyond3AndLevelShrieksOnlyBetween6And12()
	{
		Start(0);
		Run(1);
		var spawner = Find<ProjectileSpawner>("ProjectileSpawner");
		spawner.Fire(1);
		Player.transform.position = new Vector3(0, 0, 16);
		Run(1);
		spawner.Fire(1);
		spawner.transform.position = new Vector3(0, 1, 17);
		spawner.Fire(0);
		Run(1);
		Assert.Null(Spawned("Shriek"));
		Assert.Null(Spawned("FireBall"));
		spawner.transform.position = new Vector3(0, 3.4f, 18);
		// Off to the side, 11 away, though at much the same distance from the world origin.
		Player.transform.position = new Vector3(10, 0, 14);
		Run(1);
		spawner.Fire(0);
		spawner.Fire(1);
		Run(1);
		Assert.NotNull(Spawned("FireBall"));
		var shriek = Spawned("Shriek").transform;
		var start = shriek.position;
		Run(6);
		Assert.Equal(start.y, shriek.position.y, 4);
		Assert.Equal(2.5f, (shriek.position - start).magnitude, 3);
	}

	[Fact]
	public void FireballFliesAt35WhereTheSpawnerAimedBurnsOnOverlapAndIsGoneAfter5Seconds()
	{
		Start(0);
		GameObject fireball = null;
		for (int i = 0; i < 1200 && !fireball; i++)
		{
			Run(1);
			fireball = Spawned("FireBall");
		}
		Run(1);
		var aim = (PlayerScript.playerPos - GameObject.Find("ProjectileSpawner").transform.position).normalized;
		var velocity = fireball.GetComponent<Rigidbody>().velocity;
		Assert.Equal(35, velocity.magnitude, 3);
		Assert.Equal(0, (velocity.normalized - aim).magnitude, 3);
		Run(59);
		// It overlaps the player for three or four frames, at 100 a second.
		Assert.InRange(100 - Player.health, 4.9f, 6.7f);
		Run(235);
		Assert.True(fireball);
		Run(10);
		Assert.False(fireball);
	}

	[Fact]
	public void ShriekWidensHitsThePlayerOnceFor20AndIsGoneAfterThreeQuartersOfASecond()
	{
		Start(1);
		Run(2);
		var shriek = Spawned("Shriek");
		var start = shriek.transform.position;
		Run(30);
		Assert.Equal(12.5f, (shriek.transform.position - start).magnitude, 3);
		Assert.True(shriek.transform.localScale.x > 1);
		Assert.Equal(80, Player.health);
		Run(17);
		Assert.False(shriek);
		Assert.Equal(80, Player.health);
	}

	[Fact]
	public void PuddleGrowsUnderAStayingPlayerAndDrainsItUntilItIsOver12Away()
	{
		Start(0);
		Run(220, KeyCode.W);
		Run(200);
		var health = Player.health;
		Run(30);
		Assert.Equal(health - 8.5f, Player.health, 1);
		// Off to the side: over 12 from the puddle, though not much further from the world origin.
		Run(120, KeyCode.D, KeyCode.LeftShift);
		Assert.Null(Player.GetComponent<HealthDebuff>());
		Assert.Equal(32, Spawned("Puddle").transform.localScale.x);
	}

	[Fact]
	public void OnePuddleAtATimeAndTheNextAfterFifteenSeconds()
	{
		Start(0);
		UnityEngine.Object.Destroy(GameObject.Find("GUI"));
		// Far behind the world origin, at about the boss's own distance from it.
		Run(240, KeyCode.S);
		Run(150);
		Assert.Null(Spawned("Puddle"));
		Player.transform.position = Vector3.zero;
		Run(220, KeyCode.W);
		Run(200);
		var first = Spawned("Puddle");
		Run(780);
		Assert.Single(Engine.scene, g => g.name == "Puddle(Clone)");
		for (int i = 0; i < 120 && first; i++)
		{
			Run(1);
		}
		Assert.False(first);
		// The drain goes with the puddle, though the player stays on it.
		Assert.Null(Player.GetComponent<HealthDebuff>());
		Run(120);
		Assert.Single(Engine.scene, g => g.name == "Puddle(Clone)");
	}

	[Fact]
	public void DepressionBossShrieksEveryThreeSecondsAndFallsToFourSwings()
	{
		Start(1);
		Run(1);
		Assert.NotNull(Spawned("Shriek"));
		Run(170);
		Assert.Null(Spawned("Shriek"));
		Run(15);
		Assert.NotNull(Spawned("Shriek"));
		Run(80, KeyCode.W);
		Run(60);
		var boss = Find<DepressionBoss>("DepressionBoss");
		for (int swing = 1; swing <= 4; swing++)
		{
			Run(1, KeyCode.Mouse0);
			Run(300);
			Assert.Equal(100 - 25 * swing, boss.hp);
		}
		Assert.Null(GameObject.Find("DepressionBoss"));
		Run(400);
		Assert.Null(Spawned("Shriek"));
	}

	[Fact]
	public void PlaneAndFireballsTurnToThePlayerByYawAloneAndThePlaneGoesWithTheBoss()
	{
		Start(0);
		Run(60, KeyCode.D);
		var fireball = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("FireBall"));
		fireball.transform.position = new Vector3(0, 5, 10);
		Run(2);
		var plane = GameObject.Find("EnemyPlane").transform;
		// The fireball turns from where it is before the frame moves it.
		var from = fireball.transform.position;
		Run(1);
		foreach (var (turned, position) in new[] { (plane, plane.position), (fireball.transform, from) })
		{
			var toPlayer = PlayerScript.playerPos - position;
			Assert.Equal(Math.Atan2(toPlayer.x, toPlayer.z) * 180 / Math.PI, turned.localEulerAngles.y, 2);
			Assert.Equal(0, turned.forward.y, 4);
		}
		Find<Boss_1>("Boss").effectHealth(-100);
		Run(1);
		Assert.Null(GameObject.Find("EnemyPlane"));
	}
}
