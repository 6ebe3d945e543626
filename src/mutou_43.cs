/*
 * Scrolls the images upward at 80 units per second and wraps them downward by 700.
 */
using UnityEngine;
using UnityEngine.UI;

public class mutou_43 : MonoBehaviour {
	
	public Image[] m_image;

	void Start () {
		
	}
	void Update () {
		for (int i = 0; i < m_image.Length; i++) {
			Vector2 pos = m_image [i].rectTransform.anchoredPosition;
			pos.y += Time.deltaTime * 80.0f;
			if(pos.y >= 490.0f)
			{
				// For example, 495 becomes -205, so the loop spans 700 units.
				pos.y -= 700;
			}
			m_image [i].rectTransform.anchoredPosition = pos;
		}
	}
}
