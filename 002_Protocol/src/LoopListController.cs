/*
 * Recycles a fixed pool of list rows inside a scrolling NGUI panel so a long list can be shown
 * with few row objects. Update adds the panel's and this grid's local y and compares the sum with
 * the panel y read in Awake. When the content has scrolled about one row past either end of the
 * pool's range, it moves this grid by one item height and reports the new first index to the
 * listener, which refills the rows. SetInfoCount and OnEnable place two 1x1 marker widgets at the
 * panel's top and bottom extent.
 */
using UnityEngine;

public class LoopListController : MonoBehaviour {
    bool is_first_run = true;
    /// <summary>
    /// Total number of data entries; 0 until SetInfoCount is called, which also caps how far Update
    /// can advance m_CurIndex.
    /// </summary>
    private int m_iMaxInfoCount;
    public GameObject m_ItemsPanel;
    public int m_iMaxItemCount = 0;
    public float m_fItemHeight = 0.0f;
    public float m_fWindowHeight = 0.0f;

    private LoopListListener m_Listener = null;
    private UIWidget m_TopWidget;
    private UIWidget m_BottomWidget;
    /// <summary>
    /// Panel y read in Awake, the zero point that scroll deltas are measured from.
    /// </summary>
    private float m_CurY;
    private float m_MaxOffset;
    /// <summary>
    /// Index of the data entry shown in the first pooled row.
    /// </summary>
    private int m_CurIndex;

    Vector3 ori_pos;

    void Awake()
    {
		m_CurY = m_ItemsPanel.transform.localPosition.y;
    }

    void OnEnable()
    {
        m_CurIndex = 0;
        // Scroll distance the pool can cover before it must shift, computed only here, so field
        // changes need a re-enable. Example: 5 items of 100 in a 200-high window gives 300.
        m_MaxOffset = m_iMaxItemCount * m_fItemHeight - m_fWindowHeight;

        if (null == m_TopWidget)
        {
            GameObject topGo = new GameObject();
            GameObject bottomGo = new GameObject();
            topGo.name = "ztop";
            bottomGo.name = "zbottom";

            m_TopWidget = topGo.AddComponent<UIWidget>();
            m_BottomWidget = bottomGo.AddComponent<UIWidget>();

            m_TopWidget.width = 1;
            m_TopWidget.height = 1;
            m_TopWidget.transform.parent = m_ItemsPanel.transform;

            m_BottomWidget.width = 1;
            m_BottomWidget.height = 1;
            m_BottomWidget.transform.parent = m_ItemsPanel.transform;
        }
			
        // The bottom marker sits below the content only when there are more entries than rows;
        // otherwise it stays at the top and no extra extent is added.
        if (m_iMaxInfoCount > m_iMaxItemCount) 
		{
			m_BottomWidget.transform.localPosition = new Vector3(0, -m_iMaxInfoCount * m_fItemHeight, 0) - new Vector3(0, m_ItemsPanel.GetComponent<UIPanel>().clipRange.y, 0);
		}
		else
		{
			m_BottomWidget.transform.localPosition = Vector3.zero;
		}
		m_TopWidget.transform.localPosition = Vector3.zero;
        // Re-lays out the rows after the markers are placed and before the grid is reset to the
        // origin.
        gameObject.GetComponent<UIGrid>().Reposition();

		transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Sets the grid one row up at index 1 and the panel back to its Start position, then runs
    /// Update at once so a shift can happen in the same frame.
    /// </summary>
    public void RestPosition()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, -m_fItemHeight, transform.localPosition.z);
		m_ItemsPanel.transform.localPosition = ori_pos;
        m_CurIndex = 1;

        Update();
    }


    public void SetInfoCount(int infoCount)
    {
		
        m_iMaxInfoCount = infoCount;
		// If OnEnable has not yet built the markers, only the count is stored, and OnEnable places
		// the bottom marker later.
		if (null != m_BottomWidget && null != m_TopWidget)
		{
			m_BottomWidget.transform.localPosition = new Vector3(0, -m_iMaxInfoCount * m_fItemHeight, 0) - new Vector3(0, m_ItemsPanel.GetComponent<UIPanel>().clipRange.y, 0);
			m_BottomWidget.transform.localRotation = Quaternion.identity;
			m_BottomWidget.transform.localScale = Vector3.one;
			
			m_TopWidget.transform.localPosition = Vector3.zero;
			m_TopWidget.transform.localRotation = Quaternion.identity;
			m_TopWidget.transform.localScale = Vector3.one;
		}
    }

    public void SetListener(LoopListListener listener)
    {
        m_Listener = listener;
    }

    void Start()
	{
		is_first_run = true;
		ori_pos = m_ItemsPanel.transform.localPosition;
	}

    void Update()
    {
		
        float value = m_ItemsPanel.transform.localPosition.y + transform.localPosition.y;
        float delta = value - m_CurY;

		// With max offset 300 and item height 100, the grid advances once delta passes 200 and
		// more entries remain past the pool. Only one row moves per frame.
		if (delta > m_MaxOffset - m_fItemHeight && m_CurIndex + m_iMaxItemCount < m_iMaxInfoCount)
        {
            m_CurIndex++;
            transform.localPosition -= new Vector3(0, m_fItemHeight, 0);
            if (null != m_Listener)
            {

                m_Listener.OnListRefresh(m_CurIndex);
            }
        }
        else if (delta < m_fItemHeight && m_CurIndex > 0)
        {
            m_CurIndex--;
            transform.localPosition += new Vector3(0, m_fItemHeight, 0);
            if (null != m_Listener)
            {

                m_Listener.OnListRefresh(m_CurIndex);
            }
        }
    }
}
