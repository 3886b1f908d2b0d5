using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ReceiptData
{
	/**
	 * ProductID
	 */
	public int _pid;
	/**
	 * AppStore는 TransactionID / GooglePlay는 PurchaseToken 값을 저장함
	 */
    public string _tid;
	/**
	 * 구매한 시간을 저장
	 */
	public DateTime _time;
	/**
	 * AssetType
	 * AssetType에 정의된 것 중에 TICKET, COIN, RUBY만 사용 가능
	 */
	public AssetType _type;
	/**
	 * 구매한 개수
	 */
    public string _asset;
    
    /**
     * ReceiptData 생성자.
     * 
     * @param pid ProductID.
     * @param tid PurchaseToken/TranctionID.
     * @param time 구매 받은 시간.
     * @param type AssetType.
     * @param asset 구매한 개수.
     */
    public ReceiptData(int pid, string tid, DateTime time, int type, string asset)
    {
        _pid = pid;
        _tid = tid;
        _time = time;
        _type = (AssetType)type;
        _asset = asset;
    }    

    /// <summary>
    /// receipt 정보를 저장하기 위해 문자열로 변환
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Time is written as yyyyMMddHHmmss, the same pattern LoadRegistry parses back.
        string purchasedTime = string.Format("{0}{1:00}{2:00}{3:00}{4:00}{5:00}", _time.Year, _time.Month, _time.Day, _time.Hour, _time.Minute, _time.Second);
        
        // One record is pid#tid#time#type#asset followed by '$'. No field may contain '#' or '$',
        // or the stored list will not parse back.
        return string.Format(
            "{0}#{1}#{2}#{3}#{4}$",
            _pid,
            _tid,
            purchasedTime,
            (int)_type,
            _asset
            );
    }
}

/// <summary>
/// 영수증 관리
/// </summary>
public class ReceiptManager
{
    /// <summary>
    /// Reached through RushReceiptList, which creates the list on first use.
    /// </summary>
    private List<ReceiptData> purchasedReciptList_ = null;
    /// <summary>
    /// 영수증 리스트
    /// </summary>
    public List<ReceiptData> RushReceiptList
    {
        get
        {
            if (purchasedReciptList_ == null)
            {
                purchasedReciptList_ = new List<ReceiptData>();
            }

            return purchasedReciptList_;
        }
        set { purchasedReciptList_ = value; }
    }

    /// <summary>
    /// 아이템 체크 단계 enum
    /// </summary>
    public enum ItemCheckStep
    {
        ITEM_CHECK_STEP_NONE = 0,
        ITEM_CHECK_STEP_START,
        ITEM_CHECK_STEP_END
    };

    private List<ReceiptData> temp_purchasedReciptList_ = null;

    public bool bIsNotReceiptProcessing = true;

    public ItemCheckStep GarageItemCheck;

    public bool bIsRecovery;

    public int nCheckIndex;
    public int nCheckCount;

    /// <summary>
    /// 영수증 리스트 개수
    /// </summary>
    public int RecoverCount
    {
        get { return RushReceiptList.Count; }
    }

    /// <summary>
    /// 체크 인덱스를 리스트의 마지막 인덱스로 설정
    /// </summary>
    public void ResetIndex()
    {
        // Iteration runs from the newest receipt back to the oldest. On an empty list this gives
        // -1, and NextReceiptItem returns null at once.
        nCheckIndex = RushReceiptList.Count - 1;
    }

    private static ReceiptManager instance_;

    /// <summary>
    /// 싱글톤 인스턴스
    /// </summary>
    public static ReceiptManager Instance
    {
        get
        {
            if (null == instance_)
            {
                instance_ = new ReceiptManager();
            }
            return instance_;
        }
    }
    /// <summary>
    /// 영수증 정보가 있는지 여부 확인
    /// </summary>
    /// <returns></returns>
    public bool isCanRecoverReceipt()
    {
        // False while a receipt is being processed, even if receipts remain.
        return (purchasedReciptList_.Count > 0 && bIsNotReceiptProcessing);
    }

    /// <summary>
    /// 리스트의 마지막 아이템의 영수증 데이터 넘김
    /// </summary>
    /// <returns></returns>
    public ReceiptData LastReceiptItem()
    {
        if (purchasedReciptList_.Count > 0)
        {
            return RushReceiptList[RushReceiptList.Count - 1];
        }

        return null;
    }

    /// <summary>
    /// 리스트에 있는 receipt 정보 반환
    /// </summary>
    /// <returns></returns>
    public ReceiptData NextReceiptItem()
    {
        // Returns the current entry, then steps back one. After index 0 the index is -1 and later
        // calls return null.
        if (0 <= nCheckIndex)
        {
            return RushReceiptList[nCheckIndex--];
        }
        return null;
    }

    /// <summary>
    /// 리스트에서 인자로 들어온 receipt 정보를 제거
    /// </summary>
    /// <param name="receipt"></param>
    public void RemoveReceiptItem(ReceiptData receipt)
    {
        // Saves only when something was actually removed.
        if (receipt != null && RushReceiptList.Contains(receipt))
        {
            RushReceiptList.Remove(receipt);
            SaveRegistry();
        }
    }

    /// <summary>
    /// 인자로 들어온 ProductID 를 갖는 영수증을 리스트에서 제거
    /// </summary>
    /// <param name="pid"></param>
    public void CheckReceiptInfo(int pid)
    {
        // Removes only the newest receipt with this pid, and saves even when none matched.
        for (int i = RushReceiptList.Count - 1; i >= 0; i--)
        {
            if (RushReceiptList[i]._pid.Equals(pid))
            {
                RushReceiptList.RemoveAt(i);
                break;
            }
        }

        SaveRegistry();
    }

    /// <summary>
    /// device에 저장되어 있는 영수증 정보를 불러오기
    /// </summary>
    public void LoadRegistry()
    {
        RushReceiptList.Clear();

        string strSplit = null;
        // A missing key yields an empty string, and the trailing '$' leaves an empty last piece.
        // The length check skips both.
        strSplit = PlayerPrefs.GetString("PurchasedReceipt");

        char[] delimiter = new char[] { '$' };
        string[] slist = strSplit.Split(delimiter);

        try
        {
            foreach (string line in slist)
            {
                if (line.Length > 0)
                {
					char[] delimiter1 = new char[] { '#' };

                    string[] item = line.Split(delimiter1);
                    // item[0] = pid, item[1] = tid, item[2] = time, item[3] = type, item[4] = asset
                    ReceiptData rd = new ReceiptData(
                        Convert.ToInt32(item[0]),
                        item[1],
                        DateTime.ParseExact(item[2], "yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo),
                        Convert.ToInt32(item[3]),
                        item[4]);

                    RushReceiptList.Add(rd);
                }
            }
        }
        catch (Exception)
        {
            // Any malformed record deletes the whole stored key, while records parsed before it
            // stay in the list.
            PlayerPrefs.DeleteKey("PurchasedReceipt");
        }
    }

    /// <summary>
    /// list에 있는 아이템들의 영수증 정보를 레지스트리에 저장
    /// </summary>
    private void SaveRegistry()
    {
        string strSplit = null;

        foreach (var data in RushReceiptList)
        {
            // Records are appended in list order, each already ending with '$'.
            strSplit += data.ToString();
        }

        PlayerPrefs.SetString("PurchasedReceipt", strSplit);
        // Flushes to disk at once.
        PlayerPrefs.Save();
    }
}
