/*
 * Tests for the enemy ship AI, for bodies deploying and discovering tiles, and for ships flying
 * between docks. enemy() makes a ship owner 0 and gives it an AI acting on an average interval.
 * Planets, ships and the level come from testScene's helpers on a cleared scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// enemy ship AI, with the ships' movement and the bodies' deploys
public class shipTests : testScene {

	static enemyShipAi enemy(shipInfo si, float avgActionTime) {
		si.shipOwner = 0;
		enemyShipAi ai = si.gameObject.AddComponent<enemyShipAi>();
		ai.avgActionTime = avgActionTime;
		return ai;
	}

	[Fact]
	public void enemyShipDeploysAndTakesThePlanet() {
		level(100);
		bodyInfo p = planet(Vector3.zero, -1, 2);
		p.deployTime = 1f;
		shipInfo si = ship(p.gameObject);
		enemy(si, 0.1f);
		// Within 3 s, the enemy ship on the unowned planet completes the 1 s deploy. The planet
		// becomes owner 0, records the ship's id, and discovers only its first tile.
		run(3f);
		Assert.Equal(0, p.bodyOwner);
		Assert.Equal(si.GetInstanceID(), p.currDeployShipInstanceID);
		Assert.True(p.bTiles[0].isDiscovered);
		Assert.False(p.bTiles[1].isDiscovered);
	}

	[Fact]
	public void deployCompletesForItsShipsOwnerAndBlocksOthers() {
		level(100);
		bodyInfo p = planet(Vector3.zero, -1, 2);
		// Setting the deploy time and ship id directly starts a deploy with no ship. After 0.4 s
		// the planet belongs to owner 3.
		p.currDeployTime = 0.3f;
		p.currDeployShipId = 3;
		run(0.4f);
		Assert.Equal(3, p.bodyOwner);
		Assert.True(p.bTiles[0].isDiscovered);
		Assert.True(p.readyToDiscoverNewTile());

		// a running deploy is left alone
		p.bodyOwner = -1;
		p.currDeployTime = 10f;
		enemy(ship(p.gameObject), 0.1f);
		run(1.5f);
		Assert.Equal(3, p.currDeployShipId);
		// The id is still 3, and a time above 8 means less than 2 s have run off. The enemy ship
		// did not restart the deploy.
		Assert.True(p.currDeployTime > 8f);
	}

	[Fact]
	public void shipsUndockFlyAndDock() {
		bodyInfo a = planet(new Vector3(2, 0, 0), 2);
		bodyInfo b = planet(new Vector3(-2, 0, 0), 1);
		// At speed 1, halfway across the 4 units between the planets, the ship is at x = 0 in
		// flight (status 1) with neither dock holding it. After 4.1 s in all, it is docked at b
		// (status 0).
		shipInfo si = ship(a.gameObject, 1f);
		Host.Step(0.05f);
		Assert.Same(si, a.bodyDockedShips[0]);

		si.sendShipTo(b.gameObject);
		run(2f);
		bodyMovement bm = si.GetComponent<bodyMovement>();
		Assert.Equal(1, bm.parentStatus);
		Assert.Equal(0f, si.transform.position.x, 3);
		Assert.Null(a.bodyDockedShips[0]);
		Assert.Null(b.bodyDockedShips[0]);
		run(2.1f);
		Assert.Equal(0, bm.parentStatus);
		Assert.Same(si, b.bodyDockedShips[0]);
	}

	[Fact]
	public void movesRaiseAggroUntilTheShipHeadsForAPlayerPlanet() {
		level(0);
		bodyInfo[] p = {
			planet(new Vector3(2, 0, 0), 2), planet(new Vector3(0, 2, 0), 2), planet(new Vector3(-2, 0, 0), 2),
			planet(new Vector3(0, -2, 0), 1, 1, 1), planet(new Vector3(3, 3, 0), 1, 1, 1),
		};
		shipInfo si = ship(p[0].gameObject);
		// two more moves make aggro 6
		enemy(si, 0.2f).setAggro(2);
		bodyMovement bm = si.GetComponent<bodyMovement>();
		List<GameObject> moves = new List<GameObject>();
		// Up to 2000 frames (100 s), recording each change of parent body until three moves are
		// seen.
		for (int i = 0; i < 2000 && moves.Count < 3; i++) {
			GameObject last = bm.parentBody;
			Host.Step(0.05f);
			if (bm.parentBody != last) {
				// it had arrived where it was
				Assert.Equal(last.transform.position, si.transform.position);
				moves.Add(bm.parentBody);
			}
		}
		Assert.Equal(3, moves.Count);
		// The third move goes to whichever owner-1 planet, p[3] or p[4], the second move did not.
		Assert.Same(moves[1] == p[3].gameObject ? p[4].gameObject : p[3].gameObject, moves[2]);
	}
}
