/*
 * Moves the object vertically through its Rigidbody2D between -321 and 470. When it passes the end
 * bound, it is placed back at the start and given a new random speed in the same direction.
 */
using UnityEngine;

public class san_pos : MonoBehaviour {
	private RectTransform tfm;
	public bool m_bDown = true;

	void Start () {
		tfm = this.GetComponent<RectTransform> ();
		if (m_bDown) {
			// Integer bounds run from 50 to 200 in magnitude. Only the sign set by m_bDown
			// changes.
			this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, Random.Range(-50, -200));
		} else {
			this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, Random.Range(50, 200));
		}
	}
	

	void Update () {
		Vector2 pos = tfm.anchoredPosition;
		if (m_bDown) {
			// This is only checked here. In between, the physics body moves the object.
			if (pos.y <= -321.0f) {
				pos.y = 470.0f;
				tfm.anchoredPosition = pos;
				this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, Random.Range(-50, -200));
			}
		} else {
			if (pos.y >= 470.0f) {
				pos.y = -321.0f;
				tfm.anchoredPosition = pos;
				this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, Random.Range(50, 200));
			}
		}
	}
}
