/*
 * Drives one launched object. fa_she pushes it, Update turns m_objFs to face its velocity, and
 * collisions decide whether it lands, sticks or counts a hit.
 */
using UnityEngine;

public class jian2 : MonoBehaviour {

	public GameObject[] m_obj;
	public GameObject m_objFs;

	private Rigidbody2D m_rigidbody;
	private BoxCollider2D m_Collider2D;
	private bool m_bAngle = true;

	void Start () {
	
	}

	void Update () {
		if (m_rigidbody == null) {
			return;
		}
		// Rotation is skipped when either velocity component is exactly zero, or after m_bAngle is
		// cleared.
		if (m_rigidbody.velocity.x != 0.0f) {
			if (m_rigidbody.velocity.y != 0.0f && m_bAngle) {
				
				float angle = Mathf.Atan2 (m_rigidbody.velocity.y, m_rigidbody.velocity.x) * Mathf.Rad2Deg;
				m_objFs.GetComponent<RectTransform> ().rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			}
		}
	}

	void OnCollisionEnter2D( Collision2D coll )
	{
		if (coll.gameObject.name.Contains ("di_mian")) {
			DestroyObject(m_objFs);
		} else if (coll.collider.name.Contains ("player_")) {
			// The suffix picks a slot: "player_3" uses m_obj[2]. If that slot is already filled,
			// the hit is ignored and nothing is counted.
			string[] strParts = coll.collider.name.Split('_');
			if("1" == strParts[1])
			{
				if(false == m_obj[0].GetComponent<warning>().custom_set_obj(m_objFs)){
					return;
				}
				m_obj[0].SetActive(true);
			}
			else if("2" == strParts[1])
			{
				if(false == m_obj[1].GetComponent<warning>().custom_set_obj(m_objFs)){
					return;
				}
				m_obj[1].SetActive(true);
			}
			else if("3" == strParts[1])
			{
				if(false == m_obj[2].GetComponent<warning>().custom_set_obj(m_objFs)){
					return;
				}
				m_obj[2].SetActive(true);
			}
			else if("4" == strParts[1])
			{
				if(false == m_obj[3].GetComponent<warning>().custom_set_obj(m_objFs)){
					return;
				}
				m_obj[3].SetActive(true);
			}
			else if("5" == strParts[1])
			{
				if(false == m_obj[4].GetComponent<warning>().custom_set_obj(m_objFs)){
					return;
				}
				m_obj[4].SetActive(true);
			}

			// Removing physics leaves the object where it hit. Names with other suffixes also
			// reach this and count.
			Destroy (this.m_Collider2D);
			Destroy (m_rigidbody);
			m_bAngle = false;
			jian.m_iWin++;

		} else if (coll.gameObject.name.Contains("tan_huang_q")) {
			// These collisions keep m_bAngle, so the object still turns to face its velocity.
			;
		}else {
			m_bAngle = false;
		}
	}

	public void fa_she(float fSpeed)
	{
		m_Collider2D = m_objFs.GetComponent<BoxCollider2D> ();
		m_rigidbody = m_objFs.GetComponent<Rigidbody2D> ();

		m_objFs.SetActive (true);
		// The force is fSpeed along this transform's right, e.g. 1000 by default from jian.
		m_rigidbody.AddForce (transform.right * fSpeed);
	}
}
