/*
 * Keeps one lazily created shared store holding two FriendInfo lists, the friend list and the
 * search results, which callers fill and edit through add, insert, set, delete and clear calls.
 * Delete, status and send-power calls find an entry by GetKey and act on the first match only. The
 * getters return new lists of the same entries, so callers can reorder them without changing the
 * store. Destoryme drops the instance, so the next Instance read builds an empty one.
 */
using System;
using System.Collections.Generic;
using Protocol;

public class KartFriendConfig
{
    public static KartFriendConfig Instance
    {
        get
        {
            // The instance is built on first read, and again after Destoryme has cleared it.
            if (KartFriendConfig.instance == null)
            {
                KartFriendConfig.instance = new KartFriendConfig();
            }
            return KartFriendConfig.instance;
        }
    }

    private KartFriendConfig()
    {
    }

    public void addKartFriend(FriendInfo info)
    {
        this.friends.Add(info);
    }

    public void addSearchResult(FriendInfo info)
    {
        this.searchresult.Add(info);
    }

    public void clearKartFriend()
    {
        this.friends.Clear();
    }

    public void ClearSearchResult()
    {
        this.searchresult.Clear();
    }

    public static int CompareFunc(FriendInfo a, FriendInfo b)
    {
        int result;
        // Entries with status 2 come first, and online entries come before offline ones. For
        // example, a with status 0 online and b with status 2 offline gives 1, because the status
        // rule outranks being online.
        if (a == null || b == null)
        {
            result = 0;
        }
        else if (a.GetStatus() == 2 && b.GetStatus() != 2)
        {
            result = -1;
        }
        else if ((a.GetStatus() == 2 || b.GetStatus() != 2) && a.GetIsOnline() && !b.GetIsOnline())
        {
            result = -1;
        }
        else if ((b.GetStatus() == 2 && a.GetStatus() != 2) || (b.GetIsOnline() && !a.GetIsOnline()))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public static int CompareFuncSearch(FriendInfo a, FriendInfo b)
    {
        int result;
        // Online entries come first; within the same online state, entries with status 1 or 4 come
        // first. Ties return 0, and List.Sort is unstable, so tied entries may change order.
        if (a == null || b == null)
        {
            result = 0;
        }
        else if (a.GetIsOnline() && !b.GetIsOnline())
        {
            result = -1;
        }
        else if (b.GetIsOnline() && !a.GetIsOnline())
        {
            result = 1;
        }
        else if ((a.GetStatus() == 1 || a.GetStatus() == 4) && b.GetStatus() != 1 && b.GetStatus() != 4)
        {
            result = -1;
        }
        else if ((b.GetStatus() == 1 || b.GetStatus() == 4) && a.GetStatus() != 1 && a.GetStatus() != 4)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public void deletfriend(int idx)
    {
        // Only the first entry with a matching key is removed; if no entry matches, the list is
        // left unchanged.
        for (int i = 0; i < this.friends.Count; i++)
        {
            if (this.friends[i].GetKey() == idx)
            {
                this.friends.Remove(this.friends[i]);
                break;
            }
        }
    }

    public void deletSearchFriend(int idx)
    {
        for (int i = 0; i < this.searchresult.Count; i++)
        {
            if (this.searchresult[i].GetKey() == idx)
            {
                this.searchresult.Remove(this.searchresult[i]);
                break;
            }
        }
    }

    public static void Destoryme()
    {
        KartFriendConfig.instance = null;
    }

    public List<FriendInfo> getFriends()
    {
        List<FriendInfo> list = new List<FriendInfo>();
        // The returned list is a new list holding the same FriendInfo references, so changing an
        // entry's fields changes the stored one.
        list.AddRange(this.friends);
        return list;
    }

    public List<FriendInfo> getOnlineFriends()
    {
        List<FriendInfo> list = new List<FriendInfo>();
        foreach (FriendInfo info in friends)
        {
            if (info.GetIsOnline())
            {
                list.Add(info);
            }
        }
        return list;
    }

    public List<FriendInfo> getSearchResult()
    {
        List<FriendInfo> list = new List<FriendInfo>();
        list.AddRange(this.searchresult);
        return list;
    }

    public void insertSearchResult(int pos, FriendInfo info)
    {
        // List.Insert throws if pos is below 0 or above Count.
        this.searchresult.Insert(pos, info);
    }

    public void setSearchResult(List<FriendInfo> newlist)
    {
        // The entries of newlist are copied in, so later changes to newlist itself do not reach
        // the store.
        this.searchresult.Clear();
        this.searchresult.AddRange(newlist);
    }

    public void setSendPower(int idx, bool canflg)
    {
        for (int i = 0; i < this.friends.Count; i++)
        {
            if (this.friends[i].GetKey() == idx)
            {
                this.friends[i].SetCanSendPower(canflg);
                break;
            }
        }
    }

    public void setStatus(int idx, int status)
    {
        for (int i = 0; i < this.friends.Count; i++)
        {
            if (this.friends[i].GetKey() == idx)
            {
                this.friends[i].SetStatus(status);
                break;
            }
        }
    }

    public void SortFriendDesc(bool needresort)
    {
        // When needresort is false, the friend order is left as it is.
        if (needresort)
        {
            this.friends.Sort(new Comparison<FriendInfo>(KartFriendConfig.CompareFunc));
        }
    }

    public void SortSearchResultDesc()
    {
        if (this.searchresult.Count != 0)
        {
            // The first search entry stays pinned at the front. For example, [X, offline A, online
            // B] becomes [X, B, A].
            FriendInfo friendInfo = this.searchresult[0];
            this.searchresult.RemoveAt(0);
            if (this.searchresult.Count != 0)
            {
                this.searchresult.Sort(new Comparison<FriendInfo>(KartFriendConfig.CompareFuncSearch));
            }
            this.searchresult.Insert(0, friendInfo);
        }
    }

    private static KartFriendConfig instance = null;
    private List<FriendInfo> friends = new List<FriendInfo>();
    private List<FriendInfo> searchresult = new List<FriendInfo>();
    public enum ASK_FRIEND_TYPE
    {
        AFT_FRIRND,
        AFT_RANK
    }
    public KartFriendConfig.ASK_FRIEND_TYPE AskType;
}
