/*
 * Tilts a ConfigurableJoint by mouse: each frame's movement is added to target angles in degrees,
 * clamped to the joint's limits, and written to targetRotation.
 */
using UnityEngine;

public class Tilter : MonoBehaviour {
	public float m_targetZ = 0;
	public float m_targetX = 0;
	public float m_speed = 2.5f;
	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
	}

	void Update () {
		// With speed 2.5, a mouse Y movement of 0.4 lowers m_targetX by 1 degree.
		m_targetX += m_speed * -Input.GetAxis ("Mouse Y");
		m_targetZ += m_speed * Input.GetAxis ("Mouse X");
		ConfigurableJoint joint = GetComponent<ConfigurableJoint>();
		
		if (m_targetX < joint.lowAngularXLimit.limit)	m_targetX = joint.lowAngularXLimit.limit;
		if (m_targetX > joint.highAngularXLimit.limit)	m_targetX = joint.highAngularXLimit.limit;
		// Z uses one limit for both directions, which keeps it within plus or minus angularZLimit.
		if (m_targetZ >  joint.angularZLimit.limit)		m_targetZ =  joint.angularZLimit.limit;
		if (m_targetZ < -joint.angularZLimit.limit)		m_targetZ = -joint.angularZLimit.limit;
		
		joint.targetRotation = new Quaternion(Mathf.Deg2Rad * m_targetX, 0, Mathf.Deg2Rad * m_targetZ, 1);
	}
}
