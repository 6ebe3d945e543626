/*
 * Carries one GameObject reference in m_obj and has no behaviour of its own.
 */
using UnityEngine;

public class fs_obj : MonoBehaviour {
	public GameObject m_obj;
}
