/*
 * Makes each labelled button a choice for parameter_.single_player_number: clicking a button
 * stores its label's number, and only the buttons whose label matches keep their selection icon.
 */
using UnityEngine;

public class single_player_number : MonoBehaviour {

    public UILabel m_number;

    private bool m_is_select = false;
    public UISprite m_select_icon;

    void Awake()
    {

    }



    public void OnClick()
    {
        m_is_select = !m_is_select;

        m_select_icon.gameObject.SetActive(m_is_select);

        if (m_is_select)
        {
            // m_number.text must hold an integer, or int.Parse throws; clicking a selected button
            // again only hides its icon and leaves the stored number as it is.
            KartManager.Instance.parameter_.single_player_number = int.Parse(m_number.text);
            KartManager.Instance.parameter_.record_ai_order = int.Parse(m_number.text);
        }

        choose_ai_number.ReChooseAI();

    }

    void OnDestroy()
    {
        choose_ai_number.ReChooseAiEvent -= ReChooseAi;
    }

    void ReChooseAi()
    {
        if (int.Parse(m_number.text) != KartManager.Instance.parameter_.single_player_number)
        {
            m_is_select = false;
            m_select_icon.gameObject.SetActive(m_is_select);
        }
    }




    void Start()
    {
        if (KartManager.Instance.parameter_.single_player_number == int.Parse(m_number.text))
        {
            m_is_select = true;
        }

        m_select_icon.gameObject.SetActive(m_is_select);


        // ReChooseAi is subscribed in Start and removed in OnDestroy, so it runs on each button
        // that has started when the event fires.
        choose_ai_number.ReChooseAiEvent += ReChooseAi;
    }
}
