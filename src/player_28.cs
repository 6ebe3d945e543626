/*
 * On every collision, resets the rotation and kicks upward with a random integer force from 900 to
 * 2199.
 */
using UnityEngine;

public class player_28 : MonoBehaviour {

	private Rigidbody2D m_rigidbody;

	void Start () {
		m_rigidbody = this.GetComponent<Rigidbody2D> ();
	}

	void Update () {
	
	}

	void OnCollisionEnter2D( Collision2D coll )
	{
		this.GetComponent<RectTransform> ().rotation = Quaternion.AngleAxis (0.0f, Vector3.zero);
		m_rigidbody.AddForce (transform.up * Random.Range(900, 2200));
	}
}
