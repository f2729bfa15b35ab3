// The start: plays the engine's part for one level, a frame for each line "mouseX mouseY [name]".
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Level {
	public GameObject m_camera, m_board, m_sphere, m_redObject, m_goal;
	public List<GameObject> m_objects = new List<GameObject>();
	/// <summary>
	/// Scripts whose Start has run; HashSet.Add returns false on a repeat, so each script gets one
	/// Start.
	/// </summary>
	private HashSet<Component> m_started = new HashSet<Component>();

	public Level() {
		// The level name is static and shared by every Level, so it is cleared here; the loop in
		// Main and the tests read a non-null name as a requested level change.
		Application.loadedLevelName = null;
		m_camera = Add("Main Camera", new Vector3(0, 10, -10));
		m_camera.AddComponent<Camera>();
		m_camera.AddComponent<LevelSwoopStart>();
		LevelSwoopEnd swoopEnd = m_camera.AddComponent<LevelSwoopEnd>();
		// It stays off until the sphere reaches the goal, where the tests expect it to switch on.
		swoopEnd.enabled = false;
		swoopEnd.m_nextLevel = "Level2";

		m_board = Add("Board", Vector3.zero);
		m_board.AddComponent<Rigidbody>();
		ConfigurableJoint joint = m_board.AddComponent<ConfigurableJoint>();
		joint.lowAngularXLimit.limit = -20;
		joint.highAngularXLimit.limit = 20;
		joint.angularZLimit.limit = 20;
		m_board.AddComponent<Tilter>();

		m_sphere = Add("GameSphere", Vector3.zero);
		m_sphere.AddComponent<Rigidbody>();
		m_sphere.AddComponent<Collider>();
		m_sphere.AddComponent<LevelFallReset>().m_extraResetObject1 = m_board;

		m_redObject = Add("RedObject", new Vector3(1, 0, 0));
		m_redObject.AddComponent<Renderer>();
		m_redObject.AddComponent<RedObjectScript>();
		// The emitter sits under the red object's transform, so a GetComponentInChildren search
		// from the red object reaches it.
		Add("Sparks", new Vector3(1, 0, 0)).AddComponent<ParticleEmitter>().transform.parent = m_redObject.transform;

		m_goal = Add("Goal", new Vector3(4, 0, 4));
		Winner winner = m_goal.AddComponent<Winner>();
		winner.m_camera = m_camera.GetComponent<Camera>();
		winner.m_gameSphere = m_sphere;
	}

	/// <summary>
	/// Only objects made here join m_objects, the list that Frame runs scripts on and looks touched
	/// names up in.
	/// </summary>
	GameObject Add(string name, Vector3 position) {
		GameObject obj = new GameObject(name);
		obj.transform.position = position;
		m_objects.Add(obj);
		return obj;
	}

	/// <summary>
	/// Applies gravity, keeps the sphere on the board, sends this frame's touch, then sets the axes
	/// and runs the script passes. From rest, one step gives velocity y ≈ -0.1635 and y ≈ -0.0027,
	/// which the board check resets to 0.
	/// </summary>
	public void Frame(float mouseX, float mouseY, string touched) {
		Rigidbody body = m_sphere.rigidbody;
		Transform sphere = m_sphere.transform;
		body.velocity.y -= 9.81f * Time.deltaTime;
		sphere.position += Time.deltaTime * body.velocity;
		// The board spans -5 to 5 on x and z, and past its edge nothing stops the fall.
		if (Mathf.Abs(sphere.position.x) <= 5 && Mathf.Abs(sphere.position.z) <= 5 && sphere.position.y < 0) {
			sphere.position.y = 0;
			body.velocity.y = 0;
		}

		if (touched != null) {
			GameObject obj = m_objects.Find(o => o.name == touched);
			if (obj == m_goal) SendMessage(obj, "OnTriggerEnter", m_sphere.GetComponent<Collider>());
			else SendMessage(obj, "OnCollisionEnter", new Collision { gameObject = m_sphere });
		}

		Input.m_axes["Mouse X"] = mouseX;
		Input.m_axes["Mouse Y"] = mouseY;
		// All Starts run before any Update, and each LateUpdate runs after every Update; a
		// disabled script gets its Start on its first enabled frame.
		foreach (string method in new[] { "Start", "Update", "LateUpdate" })
			foreach (GameObject obj in m_objects)
				foreach (Component script in obj.m_components)
					if (script is MonoBehaviour && ((MonoBehaviour)script).enabled && (method != "Start" || m_started.Add(script)))
						Call(script, method);
	}

	public void SendMessage(GameObject obj, string method, object argument) {
		foreach (Component script in obj.m_components) Call(script, method, argument);
	}

	/// <summary>
	/// Only non-public instance methods are found, and a script without the method is skipped.
	/// </summary>
	void Call(Component script, string method, params object[] arguments) {
		MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
		if (info != null) info.Invoke(script, arguments);
	}

	static void Main() {
		Level level = new Level();
		Tilter tilter = level.m_board.GetComponent<Tilter>();
		string line;
		// Runs until input ends or a level load is requested.
		for (int frame = 1; Application.loadedLevelName == null && (line = Console.ReadLine()) != null; frame++) {
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			level.Frame(float.Parse(parts[0]), float.Parse(parts[1]), parts.Length > 2 ? parts[2] : null);
			Console.WriteLine("{0}: sphere {1}, tilt {2} {3}, camera {4:F2}", frame, level.m_sphere.transform.position, tilter.m_targetX, tilter.m_targetZ, level.m_camera.transform.position.y);
		}
		if (Application.loadedLevelName != null) Console.WriteLine("Loaded " + Application.loadedLevelName);
	}
}
