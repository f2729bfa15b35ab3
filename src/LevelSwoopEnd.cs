/*
 * Lowers the camera by m_height from its Start height, closing a fraction of the gap each frame (4
 * × 0.02 s = 8%), then loads m_nextLevel.
 */
using UnityEngine;

public class LevelSwoopEnd : MonoBehaviour {
	private float m_endHeight;
	private Vector3 m_destination;
	public float m_heightDampening = 4f;
	public float m_height = 15;
	public string m_nextLevel;

	// Use this for initialization
	void Start () {
		m_endHeight = transform.position.y - m_height;

	}

	void LateUpdate () {
		transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, m_endHeight, m_heightDampening*Time.deltaTime), transform.position.z);
		
		if (Mathf.Abs(transform.position.y - m_endHeight) < 0.01f)
		{
			Application.LoadLevel(m_nextLevel);
			// Disabling stops the level load from being requested again on later frames.
			enabled = false;
		}
	}
}
