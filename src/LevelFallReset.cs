/*
 * Returns this object, and up to four optional extra objects, to their starting positions once
 * this object drops below m_minimumY. Start records the positions, Update checks only this
 * object's height, and Reset restores each position and stops its rigidbody.
 */
using UnityEngine;

public class LevelFallReset : MonoBehaviour {
	public GameObject m_extraResetObject1;
	public GameObject m_extraResetObject2;
	public GameObject m_extraResetObject3;
	public GameObject m_extraResetObject4;
	private Vector3 m_startPosition;
	private Vector3 m_startPosition1;
	private Vector3 m_startPosition2;
	private Vector3 m_startPosition3;
	private Vector3 m_startPosition4;
	public float m_minimumY = -4f;


	// Use this for initialization
	void Start () {
		// A null slot keeps a zero start position and is skipped on reset as well.
		m_startPosition = transform.position;
		if(m_extraResetObject1 != null)
		{
			m_startPosition1 = m_extraResetObject1.transform.position;
		}
		if(m_extraResetObject2 != null)
		{
			m_startPosition2 = m_extraResetObject2.transform.position;
		}
		if(m_extraResetObject3 != null)
		{
			m_startPosition3 = m_extraResetObject3.transform.position;
		}
		if(m_extraResetObject4 != null)
		{
			m_startPosition4 = m_extraResetObject4.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// With the default of -4, the reset fires on the first frame this object's y is below -4.
		if(transform.position.y < m_minimumY)
		{
			Reset(gameObject, m_startPosition);
			if(m_extraResetObject1 != null)
			{
				Reset(m_extraResetObject1, m_startPosition1);
			}
			if(m_extraResetObject2 != null)
			{
				Reset(m_extraResetObject2, m_startPosition2);
			}
			if(m_extraResetObject3 != null)
			{
				Reset(m_extraResetObject3, m_startPosition3);
			}
			if(m_extraResetObject4 != null)
			{
				Reset(m_extraResetObject4, m_startPosition4);
			}
		}
	}

	void Reset(GameObject obj, Vector3 start)
	{
		obj.transform.position = start;
		obj.rigidbody.velocity = Vector3.zero;
	}
}
