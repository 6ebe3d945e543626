/*
 * Holds one attached object in m_image[0] and removes the physics body from m_image[1].
 */
using UnityEngine;

public class warning : MonoBehaviour {
	public GameObject[] m_image;
	
	void Start () {
		Rigidbody2D rd = m_image [1].GetComponent<Rigidbody2D> ();
		if (rd) {
			Destroy(rd);
		}
	}
	
	void Update () {
	
	}

	public void custom_warning()
	{
		for (int i = 0; i < m_image.Length; i++) {
			DestroyObject(m_image[i]);
		}
		DestroyObject (this.gameObject);
	}

	public bool custom_set_obj(GameObject img)
	{
		// Unity objects test false once destroyed, so a destroyed occupant frees the slot.
		if (m_image [0]) {
			return false;
		}
		m_image [0] = img;
		return true;
	}
}
