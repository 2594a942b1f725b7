/*
 * Tests for bombs, debris, the level AI's explosion field, resource transfer and building damage,
 * each on a freshly cleared scene. newBomb builds a bomb with the renderer, flare and audio it
 * uses and calls Setup with fixed values. camAndTarget places a camera at (3, 4, -10) and returns
 * a target at (2, 0, 0). debris makes a 0.1-scale debris body of a given fakeMass. Most tests call
 * level() first, so a main star and the AI exist.
 */
using UnityEngine;
using Xunit;

// bomb, debris and the level's explosions, resources and buildings
public class levelTests : testScene {

	static bomb newBomb(levelAi lAi, bool frozen) {
		GameObject go = new GameObject("bomb");
		go.AddComponent<Renderer>();
		go.AddComponent<LensFlare>();
		go.AddComponent<AudioSource>();
		bomb b = go.AddComponent<bomb>();
		b.Setup(2f, 4f, 3f, 6f, frozen, lAi);
		return b;
	}

	static GameObject camAndTarget() {
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(3, 4, -10);
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(2, 0, 0);
		return target;
	}

	static debrisMovement debris(Vector3 pos, float mass) {
		GameObject go = new GameObject("debris");
		go.transform.position = pos;
		go.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		debrisMovement d = go.AddComponent<debrisMovement>();
		d.fakeMass = mass;
		return d;
	}

	[Fact]
	public void bombFliesToItsTargetAndExplodes() {
		levelAi lAi = level();
		GameObject target = camAndTarget();
		bomb b = newBomb(lAi, false);
		Assert.True(b.Shoot(1, 0, target, Vector3.zero));
		// At most 200 frames of 0.05 s (10 s), stopping as soon as the bomb goes inactive.
		for (int i = 0; i < 200 && b.isActive; i++) {
			Host.Step(0.05f);
		}
		Assert.False(b.isActive);
		Assert.Equal(3f, b.damageDone);
		Assert.Equal(0.4f, b.engageTime);
		Vector3 blast = GameObject.Find("fxExplosionRing(Clone)").transform.position;
		Assert.True(lAi.getExplosionForce(b.targetPos + new Vector3(2, 0, 0)).x > 0.1f);
		// the volume falls off with the squared xy distance from the camera to where the bomb exploded
		AudioSource sound = b.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		// For example, a blast at the target (2, 0) is at a squared distance of 1 + 16 = 17 from
		// the camera, which gives (1 - 17/200)² ≈ 0.837.
		Assert.Equal(Mathf.Pow(1f - ((blast.x - 3) * (blast.x - 3) + (blast.y - 4) * (blast.y - 4)) / 200f, 2), sound.volume, 4);

		// After levelUp(0.5, 0.25), avgDamage stays at 3 and projSpeed stays at 1.
		b.levelUp(0.5f, 0.25f);
		Assert.Equal(3f, b.avgDamage);
		Assert.Equal(1f, b.projSpeed);
	}

	[Fact]
	public void bombRefusesWhileFrozenOrFlyingAndResetsAfterItsLife() {
		levelAi lAi = level();
		GameObject target = camAndTarget();
		Assert.False(newBomb(lAi, true).Shoot(1, 0, target, Vector3.zero));

		bomb slow = newBomb(lAi, false);
		// At this speed the bomb cannot arrive. A second Shoot is refused while it flies. After
		// 15.1 s it is inactive, has done no damage, sits back at its from point and can fire
		// again.
		slow.projSpeed = 0.01f;
		Vector3 from = new Vector3(0, 1, 0);
		Assert.True(slow.Shoot(1, 0, target, from));
		Assert.False(slow.Shoot(1, 0, target, from));
		run(15.1f);
		Assert.False(slow.isActive);
		Assert.Equal(0f, slow.damageDone);
		Assert.Equal(from, slow.transform.position);
		Assert.True(slow.Shoot(1, 0, target, from));
	}

	[Fact]
	public void debrisSwirlsInAndIsPushedByExplosions() {
		levelAi lAi = level();
		debrisMovement d = debris(new Vector3(3, 0, 0), 10f);
		run(10f);
		Vector3 p = d.transform.position;
		// Starting at radius 3, after 10 s it is inside that radius. For example, at radius 2 its
		// y must exceed 1.
		Assert.True(p.sqrMagnitude < 9f);
		// mostly sideways: round the star
		Assert.True(p.y > 3f - Mathf.Sqrt(p.sqrMagnitude));

		// The blast sits 0.5 units on the -x side, so the push points along +x.
		lAi.setExplosion(p - new Vector3(0.5f, 0, 0), 1f, 5f, false);
		run(0.5f);
		Assert.True(d.fakeForce > 0.1f);
		Assert.True(d.fakeForceDir.x > 0.9f);
	}

	[Fact]
	public void debrisOnAPlanetPassesAShareAndDamagesBuildings() {
		for (int shop = 0; shop < 2; shop++) {
			// The constructor clears only once per test, so each pass through the loop clears the
			// scene itself and sets shop_2 off, then on.
			Host.Clear();
			PlayerPrefs.SetInt("shop_2", shop);
			level();
			bodyInfo p = planet(new Vector3(3, 0, 0), 1, 1, 1);
			debrisMovement d = debris(new Vector3(3.3f, 0, 0), 10f);
			Host.Step(0.05f);
			// The debris only has its bodyInfo resources after the first frame, so the value is
			// set after that step.
			d.GetComponent<bodyInfo>().bResources[1].resValue = 100f;
			run(1f);
			Assert.False(d.gameObject.activeSelf);
			// With shop_2 bought, the planet's gain falls in 20..100 instead of 1..5, twenty times
			// larger.
			float share = shop == 1 ? 20f : 1f;
			Assert.InRange(p.bResources[1].resValue, share * 1f, share * 5f);
			// The 1000-hp building loses between 0.06 and 0.2.
			Assert.InRange(p.bTiles[0].baseB.stInfo.hp, 999.8f, 999.94f);
		}
	}

	[Fact]
	public void onlyTheStrictlyHeavierDebrisAbsorbs() {
		level();
		debrisMovement heavy = debris(new Vector3(5, 0, 0), 20f);
		debrisMovement light = debris(new Vector3(5, 0.05f, 0), 10f);
		debrisMovement a = debris(new Vector3(-5, 0, 0), 10f);
		debrisMovement b = debris(new Vector3(-5, 0.05f, 0), 10f);
		Host.Step(0.05f);
		// light (mass 10) touches heavy (mass 20) and is absorbed: its 100 goes, 30..70 of it
		// reaching heavy, and heavy's scale grows from 0.1 to 0.13. a and b have equal mass, so
		// neither absorbs the other.
		light.GetComponent<bodyInfo>().bResources[0].resValue = 100f;
		run(4f);
		Assert.False(light.gameObject.activeSelf);
		Assert.Equal(0f, light.GetComponent<bodyInfo>().bResources[0].resValue);
		Assert.InRange(heavy.GetComponent<bodyInfo>().bResources[0].resValue, 30f, 70f);
		Assert.Equal(0.13f, heavy.transform.localScale.x, 4);
		Assert.True(heavy.gameObject.activeSelf && a.gameObject.activeSelf && b.gameObject.activeSelf);
	}

	[Fact]
	public void smashedDebrisRecallsShipsAndLeavesPlay() {
		level();
		bodyInfo home = planet(new Vector3(0, 4, 0), 0);
		debrisMovement d = debris(new Vector3(3, 0, 0), 10f);
		debrisMovement far = debris(new Vector3(17, 0, 0), 10f);
		Host.Step(0.05f);
		shipInfo si = ship(d.gameObject);
		si.homeDockGO = home.gameObject;
		Host.Step(0.05f);
		Assert.Same(si, d.GetComponent<bodyInfo>().bodyDockedShips[0]);

		// Self-decay turns the trail red. Within 1.2 s the debris explodes and leaves play, the
		// docked ship goes back to its home dock, and its slot is cleared.
		d.addSelfDecay(1f);
		Assert.Equal("red_trail(Clone)", d.GetComponent<timeTrailFX>().trailMat.name);
		run(1.2f);
		Assert.False(d.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("fxExplosionRing(Clone)"));
		Assert.NotNull(GameObject.Find("fxExplosionProjectile(Clone)"));
		Assert.Same(home.gameObject, si.GetComponent<bodyMovement>().parentBody);
		Assert.Null(d.GetComponent<bodyInfo>().bodyDockedShips[0]);
		// beyond 16 units
		Assert.False(far.gameObject.activeSelf);
	}

	[Fact]
	public void explosionsPushAwayUntilTheyExpire() {
		levelAi lAi = level();
		lAi.setExplosion(new Vector3(1, 0, 0), 0.3f, 5f, false);
		lAi.setExplosion(new Vector3(3, 2, 0), 1f, 2f, false);
		// 5 over 2 squared along x, 2 over 2 squared along -y
		Vector3 f = lAi.getExplosionForce(new Vector3(3, 0, 0));
		Assert.Equal(1.25f, f.x, 4);
		Assert.Equal(-0.5f, f.y, 4);
		// The first explosion lasts 0.3 s, so after 0.4 s only the second one's -0.5 in y remains.
		// After 1.1 s in all, both are gone.
		run(0.4f);
		f = lAi.getExplosionForce(new Vector3(3, 0, 0));
		Assert.Equal(0f, f.x, 4);
		Assert.Equal(-0.5f, f.y, 4);
		run(0.7f);
		Assert.Equal(Vector3.zero, lAi.getExplosionForce(new Vector3(3, 0, 0)));
	}

	[Fact]
	public void resourcesMoveAndBuildingsFall() {
		bodyInfo p = planet(Vector3.zero, 1, 2, 1);
		bodyResource[] from = {new bodyResource(0, 10f), new bodyResource(2, 4f)};
		// Two calls at 0.5 add up to the full 10 and 4. Resource type 1 is not in the list and
		// stays 0.
		p.transferResources(from, 0.5f);
		p.transferResources(from, 0.5f);
		Assert.Equal(10f, p.bResources[0].resValue);
		Assert.Equal(0f, p.bResources[1].resValue);
		Assert.Equal(4f, p.bResources[2].resValue);
		p.clearResources();
		for (int i = 0; i < 4; i++) {
			Assert.Equal(0f, p.bResources[i].resValue);
		}

		structureInfo s = p.bTiles[0].baseB.stInfo;
		// 999 damage leaves the 1000-hp building standing. The last point destroys it, after which
		// baseB tests false and the planet reports no buildings.
		s.addDamage(999f, Vector3.zero);
		Assert.True(p.bTiles[0].baseB);
		Assert.False(p.hasNoBuildings());
		s.addDamage(1f, Vector3.zero);
		Assert.False(p.bTiles[0].baseB);
		Assert.True(p.hasNoBuildings());
	}
}
