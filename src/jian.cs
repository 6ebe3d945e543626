/*
 * Runs one level of a launching game. It keeps a ready copy of m_image under this transform,
 * launches it through jian2, then spawns the next copy. jian2 raises the static m_iWin on each
 * counted hit, and the level is won once it equals m_iPlayerCt. The level is lost when the last
 * launched body comes to rest first. win_or_lose shows the end panel once, because m_bEnd blocks
 * any later checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class jian : MonoBehaviour {
	public Image m_image;
	public Image m_hand;
	public Image m_parent;
	public Text m_text;
	public static int m_iText = 0;
	public static int m_iWin = 0;
	public static int m_iMaxLevel = 42;
	private Image m_imageCopy;
	private Vector3 m_pos = new Vector3();
	private float m_fSpeed = 1000.0f;
	public GameObject m_endObj;
	public Text m_endText;
	public Button m_btnNext;
	private bool m_bEnd = false;
	private string m_strLevelKey = "level_value";
	public int m_iPlayerCt = 0;
	public int m_iJianCt = 0;

	private Rigidbody2D m_bodyLast = null;
	private float m_ftime = 0.4f;
	private bool m_bAtRest = false;
	private bool bStartCheck = false;

	public Text m_EndTitle;

	public Button m_btnContinue;

	void Start () {
		m_imageCopy = (Image)Instantiate (m_image);
		m_imageCopy.transform.SetParent (this.transform);
		m_imageCopy.transform.position = m_image.transform.position;
		m_imageCopy.transform.localScale = m_image.transform.localScale;
		m_imageCopy.transform.localRotation = m_image.transform.localRotation;

		m_pos = this.transform.position;

		// Static, so it is reset for each level. With m_iPlayerCt at 0 the first Update ends the
		// level as a win.
		m_iWin = 0;

		m_iText = m_iJianCt;
		m_text.text = "x   " + m_iText;
	}

	void Update () {
		if (m_iPlayerCt == m_iWin && m_bEnd == false) {
			win_or_lose ();
		}

		// Samples every 0.4 s. m_bAtRest is never cleared, so the second zero-velocity sample,
		// consecutive or not, ends the round. Any exception while reading the body also ends it.
		if (bStartCheck && m_bEnd == false) {
			m_ftime -= Time.deltaTime;
			if (m_ftime <= 0.0f) {
				m_ftime = 0.4f;
				try{
					if(m_bodyLast.velocity == Vector2.zero)
					{
						if(m_bAtRest)
						{
							win_or_lose();
						}
						else
						{
							m_bAtRest = true;
						}
					}
				}
				catch(System.Exception){
					win_or_lose();
				}
			}
		}

		if (m_bEnd == false) {
			// Pausing only shows the panel with Continue. It does not set m_bEnd, so checks keep
			// running.
			if (Input.GetKeyDown (KeyCode.Escape)||Input.GetKeyDown(KeyCode.Home)) {
				m_endText.text = "p a u s e";
				m_btnNext.gameObject.SetActive(false);
				m_btnContinue.gameObject.SetActive(true);
				m_endObj.SetActive(true);
			}
		}
	}

	public void custom_fa_she()
	{
		m_imageCopy.GetComponent<fs_obj> ().m_obj.GetComponent<jian2> ().fa_she (m_fSpeed);
		// True only for the last shot, e.g. m_iText 1; this starts the rest check on that body.
		if (m_iText - 1 == 0) {
			m_bodyLast = m_imageCopy.GetComponent<Rigidbody2D>();
			bStartCheck = true;
		}
		// Reparenting keeps the launched copy from turning when this transform rotates to aim.
		m_imageCopy.transform.SetParent (m_parent.transform);
		m_hand.GetComponent<hand> ().SetPosToOld ();
		m_imageCopy = (Image)Instantiate (m_image);
		m_imageCopy.transform.SetParent (this.transform);
		m_imageCopy.transform.position = m_image.transform.position;
		m_imageCopy.transform.localScale = m_image.transform.localScale;
		m_imageCopy.transform.localRotation = m_image.transform.localRotation;

		m_fSpeed = 1000;
		// Pre-decrement shows the new count: 3 becomes "x   2".
		m_text.text = "x   " + (--m_iText);
	}

	public float XuanZhuan()
	{
		// Aims away from the mouse: a mouse directly left of m_pos gives dx > 0, dy = 0, angle 0.
		float angle = Mathf.Atan2 (m_pos.y - Input.mousePosition.y, m_pos.x - Input.mousePosition.x) * Mathf.Rad2Deg;
		this.GetComponent<RectTransform> ().rotation = Quaternion.AngleAxis (angle, Vector3.forward);

		return angle;
	}

	public void SetSpeed(float fSpeed)
	{
		m_fSpeed = fSpeed;
	}

	public void win_or_lose()
	{
		// Set first so Update cannot call this again.
		m_bEnd = true;

		if (m_iPlayerCt == m_iWin) {
			g_admob.ShowInterstitial();
			// Saves the current scene index as the reached level. At m_iMaxLevel there is no Next
			// button, and the end title is shown instead.
			PlayerPrefs.SetInt (m_strLevelKey, Application.loadedLevel);
			m_endText.text = "w i n";
			if(m_iMaxLevel == Application.loadedLevel)
			{
				m_btnNext.gameObject.SetActive(false);
				m_EndTitle.gameObject.SetActive(true);
			}
			else
			{
				m_btnNext.gameObject.SetActive(true);
			}
			m_endObj.SetActive(true);

		} else {
			m_endText.text = "l o s e";
			m_btnNext.gameObject.SetActive(false);
			m_endObj.SetActive(true);
		}

	}
}
