/*
 * While the button is held, follows the pointer, calls XuanZhuan on m_jian and sets its speed to
 * ten times the distance from the start spot; a release calls custom_fa_she. Inert once
 * jian.m_iText is zero or less.
 */
using UnityEngine;

public class hand : MonoBehaviour {
	public jian m_jian;
	private Vector3 m_posOld = new Vector3();

	void Start () {
		m_posOld = this.transform.position;
	}

	void Update () {
		if (jian.m_iText <= 0) {
			return;
		}
		if (Input.GetMouseButton (0)) {
			this.transform.position = Input.mousePosition;
			m_jian.XuanZhuan ();
			m_jian.SetSpeed (Vector3.Distance (Input.mousePosition, m_posOld) * 10.0f);
		} else if (Input.GetMouseButtonUp (0)) {
			m_jian.custom_fa_she ();
		}
	}

	public void SetPosToOld()
	{
		this.transform.position = m_posOld;
	}
}
