/*
 * Process-wide table of connection data for each server, indexed by (int)RushServerType, plus the
 * login ticket and config flags. The reset methods return one server's slot to its idle values,
 * and ResetSession applies them all. RushServer reads the address and port slots when connecting
 * and calls ResetNotify and ResetRelay when closing.
 */
using System;
using UnityEngine;

public class RushServerInfo : RushData
{
    static RushServerInfo _instance;
    /// <summary>
    /// Every table has 4 slots, so a RushServerType whose integer value is 4 or more would index
    /// out of range.
    /// </summary>
    private RushServerInfo()
    {
        int len = 4;

        m_ip = new String[len];
        m_port = new int[len];
        m_sessionKey = new long[len];
    }

    /// <summary>
    /// -1 means no ticket; IsGetSession needs it above 0.
    /// </summary>
    public long m_ticket = -1;
    public long[] m_sessionKey;
    public String[] m_ip;
    public int[] m_port;
    public int m_roomIndex;
    bool m_bLoginConn;
    bool m_bGameConn;

    //拉取配置以及 发送配置
    public bool ConfigLoadFinish = false;
    public bool SendConfigFinish = false;
    public static bool m_isTencentVIP;
    public static string m_TencentVIP;

    public long GetGServerKey()
    {
        return m_sessionKey[(int)RushServerType.TYPE_GAME];
    }

    public long GetLServerKey()
    {
        return m_sessionKey[(int)RushServerType.TYPE_LOGIN];
    }

   
    /// <summary>
    /// 是否已经登录
    /// </summary>
    /// <returns></returns>
    public bool IsGetSession(RushServerType _type)
    {
        // True only when both the slot's session key and the ticket are positive; after ResetLogin
        // both are -1, so this is false.
        return m_sessionKey[(int)_type] > 0 && m_ticket > 0;
    }

    /// <summary>
    /// 回到登录界面后，游戏尚未断开，根据是否拿到游戏服务器IP地址来判断是否成功重连游戏服务器
    /// </summary>
    /// <returns></returns>
    public bool IsReGetSession(RushServerType _type)
    {
        // Needs a non-empty address and a positive port; ResetGame sets the game slot to null and
        // -1, so this is false for it afterwards.
        return m_ip[(int)_type] != null && m_ip[(int)_type].Length > 0 && m_port[(int)_type] > 0;
    }

    /// <summary>
    /// relay服务器ip
    /// </summary>
    /// <returns></returns>
    public string RelayIp()
    {
        return m_ip[(int)RushServerType.TYPE_RELAY];
    }

    /// <summary>
    /// relay服务器端口号
    /// </summary>
    /// <returns></returns>
    public int RelayPort()
    {
        return m_port[(int)RushServerType.TYPE_RELAY];
    }

    public void ResetGame()
    {
        m_ip[(int)RushServerType.TYPE_GAME] = null;
        m_port[(int)RushServerType.TYPE_GAME] = -1;
        m_sessionKey[(int)RushServerType.TYPE_GAME] = -1;
    }

    public void ResetLogin()
    {
        m_sessionKey[(int)RushServerType.TYPE_LOGIN] = -1;
        m_ticket = -1;
    }

    /// <summary>
    /// Restores defaults from VersionService rather than clearing the slot, so a reconnect can use
    /// them at once.
    /// </summary>
    public void ResetNotify()
    {
        m_sessionKey[(int)RushServerType.TYPE_NOTIFY] = -1;
        m_ip[(int)RushServerType.TYPE_NOTIFY] = VersionService.NotifyServerIP;
        m_port[(int)RushServerType.TYPE_NOTIFY] = VersionService.NotifyServerPort;
    }

    public void ResetRelay()
    {
    }

    /// <summary>
    /// Clears the relay session key and stores the given endpoint, which Connect(TYPE_RELAY) later
    /// reads.
    /// </summary>
    public void ResetRelay(string ip, int port)
    {
        m_sessionKey[(int)RushServerType.TYPE_RELAY] = -1;
        m_ip[(int)RushServerType.TYPE_RELAY] = ip;
        m_port[(int)RushServerType.TYPE_RELAY] = port;
    }

    public void ResetSession()
    {
        ResetRelay();
        ResetGame();
        ResetLogin();
        ResetNotify();
    }

    /// <summary>
    /// Created lazily on first use; every caller shares this one instance.
    /// </summary>
    public static RushServerInfo serverInfo
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RushServerInfo();
            }
            return _instance;
        }
    }
}
