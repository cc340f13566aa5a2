/*
 * Checks the HUD through GUI.drawn. It covers the bar widths after damage, and the pause with a
 * shown cursor when the player or the boss dies. It also checks that clicking the drawn button
 * restores time and reloads level zero at full health.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Play
{
	/// <summary>
	/// Puts the mouse at the point first, then holds Mouse0 for one frame, so GUI.Button sees a new
	/// press there.
	/// </summary>
	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Run(1, KeyCode.Mouse0);
	}

	[Fact]
	public void HudDrawsBarsAndGameOverPausesUntilRestartReloadsLevelZero()
	{
		Start(0);
		Run(70);
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Player.EffectHealth(-25);
		Run(1);
		// At 75 health the bar is 300 wide, while the full stamina and boss bars are each 400.
		Assert.Equal(new[] { "HealthBar 300", "Stamina 400", "Enemy 400" }, GUI.drawn.Select(d => d.text + " " + d.rect.width));
		// A puddle is out when the player dies.
		Run(220, KeyCode.W);
		Run(200);
		Assert.NotNull(Spawned("Puddle"));
		Player.EffectHealth(-100);
		Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Screen.showCursor);
		Assert.Contains(GUI.drawn, d => d.kind == "Box" && d.text == "GameOver");
		Assert.Contains(GUI.drawn, d => d.kind == "Button" && d.text == "Restart");
		// The point (50, 100) must lie inside the Restart button's rectangle.
		Click(50, 100);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Player.health);
		Assert.False(Screen.showCursor);
		Run(220, KeyCode.W);
		Run(200);
		Assert.NotNull(Spawned("Puddle"));
	}

	[Fact]
	public void BossDeathPausesWithWinnerThatReloadsLevelZero()
	{
		Start(0);
		Run(1);
		Find<Boss_1>("Boss").effectHealth(-100);
		Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.kind == "Button" && d.text == " Winner ");
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Enemy");
		Click(50, 100);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Find<Boss_1>("Boss").GetHealth());
	}
}
