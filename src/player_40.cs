/*
 * Moves the object horizontally between m_imin and m_imax. When it reaches one bound it jumps to
 * the other, and the speed is rerolled from 80 to 199 units per second.
 */
using UnityEngine;

public class player_40 : MonoBehaviour {
	private RectTransform rtf;
	private int m_ispeed;
	public bool m_bLeft2Right = true;
	public int m_imax, m_imin;

	void Start () {
		rtf = GetComponent<RectTransform> ();

		m_ispeed = Random.Range(80, 200);
	}

	void Update () {
		Vector2 pos = rtf.anchoredPosition;
		if (m_bLeft2Right) {
			pos.x += Time.deltaTime * m_ispeed;
			// Overshoot is dropped: pos is set exactly to the opposite bound.
			if (pos.x >= m_imax) {
				pos.x = m_imin;
				m_ispeed = Random.Range(80, 200);
			}
		} else {
			pos.x -= Time.deltaTime * m_ispeed;
			if (pos.x <= m_imin) {
				pos.x = m_imax;
				m_ispeed = Random.Range(80, 200);
			}
		}
		rtf.anchoredPosition = pos;
	}
}
