using UnityEngine;

public class LevelSwoopStart : MonoBehaviour {
	private float m_startHeight;
	private Vector3 m_destination;
	public float m_heightDampening = 2f;
	public float m_height = 100f;

	// Use this for initialization
	void Start () {
		// starting position
		m_startHeight = transform.position.y;
		// The camera is lifted to m_height and then eased back down to its scene height.
		transform.position = new Vector3(transform.position.x, m_height, transform.position.z);
	}

	void LateUpdate () {
		transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, m_startHeight, m_heightDampening*Time.deltaTime), transform.position.z);
		
		// Signed check: a camera whose scene height is above m_height passes it at once and snaps back.
		if (transform.position.y - m_startHeight < 0.05f)
		{
			transform.position = new Vector3(transform.position.x, m_startHeight, transform.position.z);
			enabled = false;
		}
	}
}
