/*
 * Colours the object red and, when GameSphere touches it, spawns a copy of a child particle
 * emitter and launches the sphere away and upward.
 */
using UnityEngine;

public class RedObjectScript : MonoBehaviour {
	public float m_uplift = 0.5f;
	public float m_launchSpeed = 10f;
	void Start () {
		renderer.material.color = Color.red;
	}

	void OnTriggerEnter(Collider other) {
		Explode(other.gameObject);
	}
	
	void OnCollisionEnter(Collision collisionInfo) {
		Explode(collisionInfo.gameObject);
	}

	void Explode(GameObject victim)
	{
		if(victim.name == "GameSphere")
		{
			ParticleEmitter ps = (ParticleEmitter)Instantiate(GetComponentInChildren<ParticleEmitter>(), transform.position, transform.rotation);
			ps.emit = true;
			Vector3 launchDir = victim.transform.position - transform.position;
			launchDir.Normalize();
			// Example: a sphere straight out along x gives (1, 0.5, 0), which becomes about (0.89,
			// 0.45, 0), so speed 10 gives a velocity of about (8.9, 4.5, 0).
			launchDir.y += m_uplift;
			launchDir.Normalize();
			victim.rigidbody.velocity = m_launchSpeed * launchDir;
		}
	}

}
