/*
 * A two-question survey window. Each answer object uses child 0 as its text label and child 1 as
 * its tick mark. InitQuest runs when questions arrive through OnQuestionReceived; it clears every
 * tick and label and then fills in both questions. Clicking an answer ticks it and unticks the
 * rest of its group, so each group of four behaves like radio buttons. OK requires a pick in both
 * groups. It then sends both question indices and the picked positions (1–4) in a RushQAPacket and
 * hides the window; otherwise it shows the unfinished message.
 */
using UnityEngine;
using System.Collections.Generic;

public class questionaire : MonoBehaviour {

    public UILabel q1;
    public GameObject anwser1;
    public GameObject anwser2;
    public GameObject anwser3;
    public GameObject anwser4;
    public UILabel q2;
    public GameObject anwser5;
    public GameObject anwser6;
    public GameObject anwser7;
    public GameObject anwser8;
    public GameObject ok;

    /// <summary>
    /// Server indices of the two shown questions, echoed back in the answer packet.
    /// </summary>
    int q1Idx = 0;
    int q2Idx = 0;

	// Use this for initialization
	void Awake()
    {
        Core.EventSystem.OnQuestionReceived += new Core.EventSystem.EventWithOneParam<List<RushQAGetPacket.Question>>(InitQuest);       
	}

    /// <summary>
    /// True when at least one answer in the first group is ticked.
    /// </summary>
    bool CheckQA1()
    {
        if( !IsChecked(anwser1) && !IsChecked(anwser2) && !IsChecked(anwser3) && !IsChecked(anwser4) )
        {
            return false;
        }

        return true;
    }

    bool CheckQA2()
    {
        if (!IsChecked(anwser5) && !IsChecked(anwser6) && !IsChecked(anwser7) && !IsChecked(anwser8))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the position of the first ticked answer. With nothing ticked it still returns 4, so
    /// OnOk calls it only after CheckQA1 passes.
    /// </summary>
    int GetQA1()
    {
        if (IsChecked(anwser1))
        {
            return 1;
        }
        else if (IsChecked(anwser2))
        {
            return 2;
        }
        else if (IsChecked(anwser3))
        {
            return 3;
        }

        return 4;
    }

    int GetQA2()
    {
        if (IsChecked(anwser5))
        {
            return 1;
        }
        else if (IsChecked(anwser6))
        {
            return 2;
        }
        else if (IsChecked(anwser7))
        {
            return 3;
        }

        return 4;
    }

    /// <summary>
    /// A non-empty list must have at least two entries, because both [0] and [1] are read. An empty
    /// list leaves the window unchanged.
    /// </summary>
    public void InitQuest(List<RushQAGetPacket.Question> questions)
    {
        if (questions.Count > 0)
        {
            // Ticks are cleared so a new pair of questions starts with nothing picked.
            SetChecked(anwser1, false);
            SetChecked(anwser2, false);
            SetChecked(anwser3, false);
            SetChecked(anwser4, false);

            SetChecked(anwser5, false);
            SetChecked(anwser6, false);
            SetChecked(anwser7, false);
            SetChecked(anwser8, false);

            SetAnwser(anwser1, string.Empty);
            SetAnwser(anwser2, string.Empty);
            SetAnwser(anwser3, string.Empty);
            SetAnwser(anwser4, string.Empty);

            SetAnwser(anwser5, string.Empty);
            SetAnwser(anwser6, string.Empty);
            SetAnwser(anwser7, string.Empty);
            SetAnwser(anwser8, string.Empty);



            q1Idx = questions[0].idx;
            q1.text = questions[0].quest;
            SetAnwser(anwser1, questions[0].answer1);
            SetAnwser(anwser2, questions[0].answer2);
            SetAnwser(anwser3, questions[0].answer3);
            SetAnwser(anwser4, questions[0].answer4);

            q2Idx = questions[1].idx;
            q2.text = questions[1].quest;
            SetAnwser(anwser5, questions[1].answer1);
            SetAnwser(anwser6, questions[1].answer2);
            SetAnwser(anwser7, questions[1].answer3);
            SetAnwser(anwser8, questions[1].answer4);
        }
    }

    /// <summary>
    /// An object with no children counts as unticked.
    /// </summary>
    bool IsChecked(GameObject obj)
    {
        if (obj.transform.childCount <= 0)
        {
            return false;
        }

        // activeSelf reads the tick's own flag and ignores whether its parents are active.
        return obj.transform.GetChild(1).gameObject.activeSelf;
    }

    void OnDestroy()
    {
        // A new delegate for the same method removes the one added in Awake.
        Core.EventSystem.OnQuestionReceived -= new Core.EventSystem.EventWithOneParam<List<RushQAGetPacket.Question>>(InitQuest);

        // Skipped when ok is gone; Start attached all these click listeners together with ok's.
        if (ok != null)
        {
            UIEventListener.Get(ok).onClick -= OnOk;
            UIEventListener.Get(anwser1).onClick -= SetQA1;
            UIEventListener.Get(anwser2).onClick -= SetQA1;
            UIEventListener.Get(anwser3).onClick -= SetQA1;
            UIEventListener.Get(anwser4).onClick -= SetQA1;


            UIEventListener.Get(anwser5).onClick -= SetQA2;
            UIEventListener.Get(anwser6).onClick -= SetQA2;
            UIEventListener.Get(anwser7).onClick -= SetQA2;
            UIEventListener.Get(anwser8).onClick -= SetQA2;
        }
    }

    void OnOk(GameObject obj)
    {
        // Both groups must have a pick before anything is sent.
        if (!CheckQA1() || !CheckQA2())
        {
            Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QA_UNFINISH"), POPUP_MSG_TYPE.OK);
        }
        else
        {
            RushQAPacket packet = new RushQAPacket();
            packet.questIdxA = q1Idx;
            packet.resultA = GetQA1();
            packet.questIdxB = q2Idx;
            packet.resultB = GetQA2();

            // Sent reliably to the game server, after which the window is hidden.
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);

            Core.EventSystem.RaiseWindowVisible(UISTATE.QUESTION, false);
        }
    }

    /// <summary>
    /// Child 0 must carry a UILabel. An object with no children is left unchanged.
    /// </summary>
    void SetAnwser(GameObject obj, string context)
    {
        if (obj.transform.childCount > 0)
        {
            obj.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = context;
        }
    }

    void SetChecked(GameObject obj, bool check)
    {
        if (obj.transform.childCount > 0)
        {
            obj.transform.GetChild(1).gameObject.SetActive(check);
        }
    }

    /// <summary>
    /// All four are unticked first and then the clicked one is ticked, so at most one answer per
    /// group stays ticked.
    /// </summary>
    void SetQA1(GameObject obj)
    {
        SetChecked(anwser1, false);
        SetChecked(anwser2, false);
        SetChecked(anwser3, false);
        SetChecked(anwser4, false);

        SetChecked(obj, true);
    }

    void SetQA2(GameObject obj)
    {
        SetChecked(anwser5, false);
        SetChecked(anwser6, false);
        SetChecked(anwser7, false);
        SetChecked(anwser8, false);

        SetChecked(obj, true);
    }

    /// <summary>
    /// Start unticks every answer but leaves the labels alone, so text set by an InitQuest that ran
    /// before Start is kept.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(ok).onClick += OnOk;
        UIEventListener.Get(anwser1).onClick += SetQA1;
        UIEventListener.Get(anwser2).onClick += SetQA1;
        UIEventListener.Get(anwser3).onClick += SetQA1;
        UIEventListener.Get(anwser4).onClick += SetQA1;


        UIEventListener.Get(anwser5).onClick += SetQA2;
        UIEventListener.Get(anwser6).onClick += SetQA2;
        UIEventListener.Get(anwser7).onClick += SetQA2;
        UIEventListener.Get(anwser8).onClick += SetQA2;

        SetChecked(anwser1, false);
        SetChecked(anwser2, false);
        SetChecked(anwser3, false);
        SetChecked(anwser4, false);
               
        SetChecked(anwser5, false);
        SetChecked(anwser6, false);
        SetChecked(anwser7, false);
        SetChecked(anwser8, false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
