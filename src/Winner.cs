/*
 * When m_gameSphere enters this trigger or collides with it, moves the sphere to a fixed spot and
 * enables the camera's LevelSwoopEnd to end the level.
 */
using UnityEngine;

public class Winner : MonoBehaviour {
	public Camera m_camera;
	public GameObject m_gameSphere;
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject == m_gameSphere)
		{
			Debug.Log("Winner");
			m_gameSphere.transform.position = new Vector3(-2.5f, 2f, -3);
			m_camera.GetComponent<LevelSwoopEnd>().enabled = true;
		}
	}
	
	void OnCollisionEnter(Collision collisionInfo) {
		if(collisionInfo.gameObject == m_gameSphere)
		{
			Debug.Log("Winner");
			m_gameSphere.transform.position = new Vector3(-2.5f, 2f, -3);
			m_camera.GetComponent<LevelSwoopEnd>().enabled = true;
		}
	}
}
