/*
 * Checks Done_DestroyByContact's hit rules with the player switched off in the constructor, so
 * only spawned objects touch. Hit spawns a bolt on its target and runs two frames, enough for the
 * contact to be handled, and returns the bolt so a test can see whether it survived.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The hit rules of Done_DestroyByContact, away from the waves and with the ship away.
public class HitTests : Play
{
	public HitTests()
	{
		StartGame();
		Find("Player").SetActive(false);
	}

	static GameObject Hit(string bolt, GameObject target)
	{
		GameObject shot = Spawn(bolt, target.transform.position);
		Engine.Frame();
		Engine.Frame();
		return shot;
	}

	[Fact]
	public void AHitAboveZeroOnlyCountsDownAndTheKillingHitExplodesAndScores()
	{
		GameObject ship = Spawn("EnemyShip", new Vector3(-7f, 0f, 14f));
		var hit = ship.GetComponent<Done_DestroyByContact>();
		// The first Bolt0 is used up without a kill: damageState is 0, the first smoke is on and
		// the score is unchanged; the second hit kills for 20 points.
		Assert.False(Hit("Bolt0", ship));
		Assert.True(ship);
		Assert.Equal(0, hit.damageState);
		Assert.True(hit.damageSmokes[0].activeSelf);
		Assert.Contains("ScoreText: 0", Screen());
		Hit("Bolt0", ship);
		Assert.False(ship);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Contains("ScoreText: 20", Screen());
		Assert.Contains("PopupText: 20", Screen());
		Hit("Bolt0", Spawn("Asteroid", new Vector3(-4f, 0f, 14f)));
		Do("wait 0.4");
		// An asteroid kill makes a second popup, and after 0.4 seconds both popups are at font
		// size 25.
		Assert.Equal(new[] { 25, 25 }, Engine.Live().Where(o => o.name == "PopupText").Select(o => o.GetComponent<Text>().fontSize));
	}

	[Fact]
	public void ALaserTakesThreeAndFliesOn()
	{
		GameObject miniBoss = Spawn("MiniBoss", new Vector3(-4f, 0f, 14f));
		// Bolt3 survives the hit and leaves the mini boss at damageState 3.
		Assert.True(Hit("Bolt3", miniBoss));
		Assert.Equal(3, miniBoss.GetComponent<Done_DestroyByContact>().damageState);
	}

	[Fact]
	public void AnEnemyShotIgnoresPlayerShots()
	{
		GameObject shot = Spawn("EnemyBolt", new Vector3(-7f, 0f, 14f));
		// Enemy bolts don't react to player bolts, so both survive.
		Assert.True(Hit("Bolt0", shot));
		Assert.True(shot);
	}

	[Fact]
	public void ARollInTheSingleItemBandDropsOneItem()
	{
		GameObject rock = Spawn("Asteroid", new Vector3(-7f, 0f, 14f));
		var hit = rock.GetComponent<Done_DestroyByContact>();
		hit.items = new[] { Prefab("BolzItem") };
		// With a single item and singleItemRate 1, any roll falls in the single-item band, so
		// exactly one BolzItem drops.
		hit.singleItemRate = 1f;
		Hit("Bolt0", rock);
		Assert.Equal(1, Count("BolzItem(Clone)"));
	}
}
