/*
 * Drives a nickname and sex form. Start loads three name lists, one entry per line, and
 * random_nick_name combines them into a suggestion. ok sends the name and sex, plus a kart request
 * chosen by sex. A rejection comes back through Core.EventSystem.onSetNameIllegal, which shows a
 * localized tip for one second; that handler is added in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class set_nick_name : MonoBehaviour
{
	public GameObject random_nick_name_btn;

	public GameObject ok_btn;

	public UIInput nick_name;

	public GameObject sex_male;

	public GameObject sex_female;

	public GameObject errorTip;

	public GameObject sex_male_selected;

	public GameObject sex_female_selected;

	private bool ismale;

	private string[][] name;

	private string[] name1;

	private string[] name2;

	private string[] name3;

	private IEnumerator DelayHide(float time)
	{
		yield return new WaitForSeconds(time);
		this.HideTip();
	}

	/// <summary>
	/// Counts non-ASCII characters as two and all others as one. Encoding.ASCII turns each
	/// non-ASCII character into '?'; every byte adds one, each '?' byte adds one more, and the
	/// literal '?' characters are subtracted back. For "a?" the bytes give 3 and one literal is
	/// removed, giving 2. For "aé" the result is 3.
	/// </summary>
	public static int GetStringByteLength1(string str)
	{
		int num = 0;
		string text = str;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c.Equals('?'))
			{
				num++;
			}
		}
		int num2 = 0;
		byte[] bytes = Encoding.ASCII.GetBytes(str);
		for (int j = 0; j < bytes.Length; j++)
		{
			if (bytes[j] == 63)
			{
				num2++;
			}
			num2++;
		}
		return num2 - num;
	}

	/// <summary>
	/// Reads UTF-16 little-endian bytes. Each character's low byte counts one, and its high byte
	/// counts one more when nonzero. So "aé" gives 2, since é is below U+0100, while a single CJK
	/// character gives 2 on its own.
	/// </summary>
	public static int GetStringByteLength2(string str)
	{
		int num = 0;
		byte[] bytes = Encoding.Unicode.GetBytes(str);
		for (int i = 0; i < bytes.Length; i++)
		{
			if (i % 2 == 0)
			{
				num++;
			}
			else if (bytes[i] > 0)
			{
				num++;
			}
		}
		return num;
	}
	 
	private void HideTip()
	{
		this.errorTip.SetActive(false);
	}

	private void ok(GameObject obj)
	{
		// Sends the typed name unchanged with the current sex. The second request uses one fixed
		// pair of values for female and another for male.
		string value = this.nick_name.value;
		KartPacketRequest.UpdateNameReq(this.ismale, value);
		if (!this.ismale)
		{
			KartPacketRequest.RushChangeKartRequest(1001L, 402L);
		}
		else
		{
			KartPacketRequest.RushChangeKartRequest(1001L, 1L);
		}
	}

	private void OnDestroy()
	{
		Core.EventSystem.onSetNameIllegal -= new Core.EventSystem.OnSetNameIllegal(this.onSetNameIllegal);
	}

	private void OnEnable()
	{
		RushMainMenu.isRegister = false;
	}

    private void onSetNameIllegal(int code)
    {
        UILabel component = this.errorTip.GetComponent<UILabel>();
        // Codes 2 and 4 share one message. A code not listed here leaves the previous text in
        // place but still shows the tip.
        if (code == 4 || code == 2)
        {
            component.text = AssetSysTextManager.Inst.GetText("NAME_ILLEGAL");
        }
        else
        {
            if (code == 3)
            {
                component.text = AssetSysTextManager.Inst.GetText("NAME_LONGTH_OVERFLOW");
            }
            else
            {
                if (code == 5)
                {
                    component.text = AssetSysTextManager.Inst.GetText("NICK_NAME_REPEAT");
                }
            }
        }
        this.errorTip.SetActive(true);
        base.StartCoroutine(this.DelayHide(1f));
    }

	private void random_nick_name(GameObject obj)
	{
		// Each row lists which name lists to join and in what order. Random.Range with ints
		// excludes its upper bound, so every row and every entry is equally likely. Row {0, 2},
		// for example, gives an entry from name1 followed by one from name3.
		int[][] array = new int[][]
		{
			new int[]
			{
				0,
				1
			},
			new int[]
			{
				0,
				2
			},
			new int[]
			{
				1,
				2
			},
			new int[]
			{
				0,
				1,
				2
			}
		};
		int num = UnityEngine.Random.Range(0, array.Length);
		string text = string.Empty;
		int[] array2 = array[num];
		for (int i = 0; i < array2.Length; i++)
		{
			int num2 = array2[i];
			text += this.name[num2][UnityEngine.Random.Range(0, this.name[num2].Length)];
		}
		this.nick_name.value = text;
	}

	private void Start()
	{
		// CRLF is turned into LF before splitting, so Windows line endings leave no stray carriage
		// return in the entries.
		this.name1 = ((TextAsset)Resources.Load("Xml/i18n/zh_CN/name1")).text.Replace("\r\n", "\n").Split(new char[]
		{
			'\n'
		});
		this.name2 = ((TextAsset)Resources.Load("Xml/i18n/zh_CN/name2")).text.Replace("\r\n", "\n").Split(new char[]
		{
			'\n'
		});
		this.name3 = ((TextAsset)Resources.Load("Xml/i18n/zh_CN/name3")).text.Replace("\r\n", "\n").Split(new char[]
		{
			'\n'
		});
		this.name = new string[][]
		{
			this.name1,
			this.name2,
			this.name3
		};
		UIEventListener.Get(this.random_nick_name_btn).onClick = new UIEventListener.VoidDelegate(this.random_nick_name);
		UIEventListener.Get(this.ok_btn).onClick = new UIEventListener.VoidDelegate(this.ok);
		// Male starts selected, matching ismale.
		this.sex_male_selected.SetActive(true);
		this.sex_female_selected.SetActive(false);
		this.ismale = true;
		this.errorTip.gameObject.SetActive(false);
        UIEventListener.Get(this.sex_male).onClick = delegate(GameObject obj)
        {
            this.sex_male_selected.SetActive(true);
            this.sex_female_selected.SetActive(false);
            this.ismale = true;
        };
        UIEventListener.Get(this.sex_female).onClick = delegate(GameObject obj)
        {
            this.sex_male_selected.SetActive(false);
            this.sex_female_selected.SetActive(true);
            this.ismale = false;
        };

		// Removed again in OnDestroy.
		Core.EventSystem.onSetNameIllegal += new Core.EventSystem.OnSetNameIllegal(this.onSetNameIllegal);
	}

}
