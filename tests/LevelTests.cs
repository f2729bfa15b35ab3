/*
 * Xunit tests that build a fresh Level for each test through the field initializer, then drive it
 * with Frame calls or direct SendMessage calls and check positions, tilt targets, colors and
 * enabled flags. Static engine state is shared between tests, so a test that depends on it sets it
 * first, as with the cursor flag.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	Level m_level = new Level();

	void Frames(int count) {
		for (int i = 0; i < count; i++) m_level.Frame(0, 0, null);
	}

	[Fact]
	public void TilterFollowsMouseWithinJointLimits() {
		Screen.showCursor = true;
		Tilter tilter = m_level.m_board.GetComponent<Tilter>();
		m_level.Frame(1, 2, null);
		Assert.False(Screen.showCursor);
		// The asserts fit a target X of -2.5 times the mouse Y and a target Z of 2.5 times the
		// mouse X: (1, 2) gives -5 and 2.5.
		Assert.Equal(-5f, tilter.m_targetX);
		Assert.Equal(2.5f, tilter.m_targetZ);
		Quaternion target = m_level.m_board.GetComponent<ConfigurableJoint>().targetRotation;
		Assert.Equal(-5 * Mathf.Deg2Rad, target.x);
		Assert.Equal(2.5f * Mathf.Deg2Rad, target.z);
		// The raw targets of ±250 are held to the joint limits of ±20.
		m_level.Frame(100, -100, null);
		Assert.Equal(20f, tilter.m_targetX);
		Assert.Equal(20f, tilter.m_targetZ);
		m_level.Frame(-100, 100, null);
		Assert.Equal(-20f, tilter.m_targetX);
		Assert.Equal(-20f, tilter.m_targetZ);
	}

	[Fact]
	public void SwoopStartLiftsCameraAndEasesItDown() {
		LevelSwoopStart swoop = m_level.m_camera.GetComponent<LevelSwoopStart>();
		Frames(1);
		Assert.True(m_level.m_camera.transform.position.y > 95);
		Frames(400);
		Assert.Equal(10f, m_level.m_camera.transform.position.y);
		Assert.False(swoop.enabled);
	}

	[Fact]
	public void FallenSphereAndBoardGoBackAtRest() {
		Transform sphere = m_level.m_sphere.transform;
		m_level.Frame(0, 0, "RedObject");
		// The board is moved away so the test can see that a reset brings it back to zero.
		m_level.m_board.transform.position = new Vector3(0, 1, 0);
		Vector3 beforeReset;
		do {
			beforeReset = sphere.position;
			m_level.Frame(0, 0, null);
		} while (sphere.position.x != 0 && beforeReset.y > -10);
		Assert.True(beforeReset.x < -5 && beforeReset.y < -3.5f);
		Assert.Equal(Vector3.zero, sphere.position);
		Assert.Equal(Vector3.zero, m_level.m_sphere.rigidbody.velocity);
		Assert.Equal(Vector3.zero, m_level.m_board.transform.position);
	}

	[Fact]
	public void RedObjectLaunchesOnlyTheGameSphere() {
		Frames(1);
		Assert.Equal(Color.red, m_level.m_redObject.GetComponent<Renderer>().material.color);
		m_level.SendMessage(m_level.m_redObject, "OnCollisionEnter", new Collision { gameObject = m_level.m_board });
		Assert.Equal(Vector3.zero, m_level.m_board.rigidbody.velocity);
		m_level.Frame(0, 0, "RedObject");
		Vector3 velocity = m_level.m_sphere.rigidbody.velocity;
		// A speed of 10 along (-2, 1) normalized: -10/√1.25 ≈ -8.944 and 5/√1.25 ≈ 4.472.
		Assert.Equal(-10 / System.MathF.Sqrt(1.25f), velocity.x, 4);
		Assert.Equal(5 / System.MathF.Sqrt(1.25f), velocity.y, 4);
		Assert.Equal(0f, velocity.z);
	}

	[Fact]
	public void WinnerTakesOnlyTheSphere() {
		LevelSwoopEnd swoopEnd = m_level.m_camera.GetComponent<LevelSwoopEnd>();
		m_level.SendMessage(m_level.m_goal, "OnTriggerEnter", m_level.m_board.AddComponent<Collider>());
		Assert.Equal(Vector3.zero, m_level.m_sphere.transform.position);
		Assert.False(swoopEnd.enabled);
		m_level.Frame(0, 0, "Goal");
		Assert.Equal(new Vector3(-2.5f, 2, -3), m_level.m_sphere.transform.position);
		Assert.True(swoopEnd.enabled);
	}

	[Fact]
	public void SwoopEndSinksCameraThenLoadsNextLevel() {
		// 400 frames first let the start swoop finish, which the swoop test shows has the camera
		// back at height 10.
		Frames(400);
		m_level.Frame(0, 0, "Goal");
		Frames(200);
		Assert.Equal(-5f, m_level.m_camera.transform.position.y, 0.01f);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.False(m_level.m_camera.GetComponent<LevelSwoopEnd>().enabled);
	}
}
