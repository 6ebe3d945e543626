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
		Vector2 ds = rtf.anchoredPosition;
		if (m_bLeft2Right) {
			ds.x += Time.deltaTime * m_ispeed;
			if (ds.x >= m_imax) {
				ds.x = m_imin;
				m_ispeed = Random.Range(80, 200);
			}
		} else {
			ds.x -= Time.deltaTime * m_ispeed;
			if (ds.x <= m_imin) {
				ds.x = m_imax;
				m_ispeed = Random.Range(80, 200);
			}
		}
		rtf.anchoredPosition = ds;
	}
}
