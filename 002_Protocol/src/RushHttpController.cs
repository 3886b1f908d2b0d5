/*
 * A Unity singleton that posts encrypted, serialized packets over HTTP on a background thread and
 * hands the decrypted replies to RushServer on the main thread. RegisterMessage maps each pack
 * type to a file name that is appended to the server URL. SendPackage serializes a packet into
 * that type's MsgInfo and puts it on inQueue. The AsyncSend thread polls every 600 ms and sends
 * one request at a time, and AsyHttpRequest pushes either the reply bytes or a one-byte status
 * code onto outQueue. Update takes one result per frame and either shows a connection error or
 * dispatches the reply.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using SelriRex;
using Utils;

public class RushHttpController : MonoBehaviour {

    /// <summary>
    /// Caps the size of one reply at 1,048,576 bytes; a larger reply makes AsyHttpRequest throw,
    /// and that ends as status code 2.
    /// </summary>
    static int BUFFER_SIZE = 1024 * 1024;
    /// <summary>
    /// One result handed from the worker thread to Update. A len of 1 means buffer[0] holds a
    /// status code set by AsyHttpRequest: 1 for a null response, 2 for an exception and 3 for a
    /// non-OK status.
    /// </summary>
    class DataBuffer
    {
        public int len;
        public byte[] buffer = new byte[BUFFER_SIZE];
    }

    /// <summary>
    /// Per-pack-type entry. BeginSend sets isused when it queues the entry, and AsyncSend clears it
    /// after the request finishes. BeginSend copies a busy entry instead of overwriting data that
    /// is still waiting to go out.
    /// </summary>
    public class MsgInfo
    {
        public int type;
        public string msgfile = string.Empty;
        public byte[] data;
        public bool isused;
        }

    internal class WebReqState
    {
        // This class stores the State of the request.
        public const int BufferSize = 1024;
        public byte[] Buffer = new byte[BufferSize];
        public Stream OrginalStream; // The Response stream
        public HttpWebResponse WebResponse;

        public WebReqState()
        {
        }

        private bool bHasSendPacketFinished = false;
    }
    /// <summary>
    /// Static loop flag for the AsyncSend thread; OnDestroy clears it.
    /// </summary>
    private static bool bIsRunning = true;

    private static RushHttpController mInstance;
    public string sessionKey;
    /// <summary>
    /// Static gate that allows one request in flight: AsyncSend clears it before sending and
    /// AsyHttpRequest sets it again when done.
    /// </summary>
    private static bool cansend = true;
    private Thread m_t1 = null;

    static int len = 0;
    
    public Dictionary<int, MsgInfo> msgs;
    
    /// <summary>
    /// Counts the non-heartbeat packets logged by writeToFiles.
    /// </summary>
    int INDEX = 0;

    public bool bNeedReSend = true;
    public bool bNeedSend = true;
    /// <summary>
    /// Pack type of the most recent BeginSend call; ReLogin reports it to RushServer.
    /// </summary>
    int packType = -1;
    byte[] repBuffer = new byte[BUFFER_SIZE];
    /// <summary>
    /// inQueue carries MsgInfo from the main thread to the worker, and outQueue carries DataBuffer
    /// back. Every enqueue and dequeue locks the queue.
    /// </summary>
    System.Collections.Queue inQueue = new System.Collections.Queue();
    System.Collections.Queue outQueue = new System.Collections.Queue();


    /// <summary>
    /// Lazily instantiates the RushHttp prefab from Resources and keeps its component across scene
    /// loads. It returns null when the instantiated object has no RushHttpController.
    /// </summary>
    public static RushHttpController Instance
    {
        get
        {
            if (mInstance == null)
            {
             
                GameObject gameObj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/RushHttp"));

                if (gameObj != null)
                {
                    mInstance = gameObj.GetComponent<RushHttpController>();
                    if (mInstance != null)
                    UnityEngine.Object.DontDestroyOnLoad(mInstance);

                }
                else if (UnityEngine.Debug.isDebugBuild)
                {
                }
            }

            return mInstance;
        }
    }

    #region private methods
    /// <summary>
    /// Runs on the worker thread. It posts the encrypted bytes to url/filename and always leaves a
    /// result for outQueue unless the reply body is empty.
    /// </summary>
    private void AsyHttpRequest(string url, string filename, byte[] bytes )
    {
        System.GC.Collect();
        url = url + "/" + filename;
        UTF8Encoding encoding = new UTF8Encoding();
        HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;

        string password = "<encryption-password>";
        byte[] bytes2 = Encryption.Encrypt_test( bytes, password);

        httpWebRequest.Method = "POST";
        // Timeout, in milliseconds, covers getting the request stream and the response;
        // ReadWriteTimeout covers the reads and writes on those streams.
        httpWebRequest.Timeout = 100000;
        httpWebRequest.KeepAlive = false;
        httpWebRequest.ReadWriteTimeout = 1000000;
        httpWebRequest.ContentLength = bytes2.Length;
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        // Turning off Expect100Continue sends the body at once, without waiting for a 100-Continue
        // answer.
        httpWebRequest.ServicePoint.Expect100Continue = false;

        HttpWebResponse httpWebResponse = null;
        Stream streamForSend = null;
        DataBuffer dbuf = new DataBuffer();

        Log.Logger.Info("{0}", "=======================");
        try
        {
                streamForSend = httpWebRequest.GetRequestStream();
                if (streamForSend != null)
                {
                    streamForSend.Write(bytes2, 0, bytes2.Length);
                    streamForSend.Close();
                    object[] tmp_obj = { httpWebRequest.RequestUri.ToString(), bytes2.Length };
                    Utils.Logger.Debug("HTTP SEND ==> {0}, {1}", tmp_obj);

                }
               
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    if (httpWebResponse != null)
                    {
                        // GetResponse throws WebException on error statuses, and those land in the
                        // catch as code 2. Code 3 therefore covers only non-200 replies that do
                        // not throw.
                        if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                        {
                            dbuf.len = 1;
                            dbuf.buffer[0] = 3;
                        }
                        else
                        {
                            int chunkSize = 1024;
                            int bytesRead = 0;
                            int totalBytesRead = 0;
                            MemoryStream stream = new MemoryStream();
                            byte[] tmpBuffer = new byte[chunkSize];
                            using (Stream receiveStream = httpWebResponse.GetResponseStream())
                            {
                                // Reads 1 KiB chunks until Read returns 0. If 1,048,064 bytes are
                                // already read and another 1,024 arrive, the total of 1,049,088
                                // exceeds the buffer, so the loop throws and the request ends as
                                // code 2.
                                do
                                {
                                    tmpBuffer = new byte[chunkSize];
                                    bytesRead = receiveStream.Read(tmpBuffer, 0, chunkSize);
                                    if (totalBytesRead + bytesRead > dbuf.buffer.Length)
                                    {
                                        throw new IOException("HTTP response exceeds buffer size");
                                    }
                                    stream.Write(tmpBuffer, 0, bytesRead);
                                    totalBytesRead += bytesRead;
                                } while (bytesRead > 0);
                                receiveStream.Close();
                            }
                            // An empty body leaves dbuf.len at 0, so nothing is queued below and
                            // Update never hears of this request.
                            if (totalBytesRead > 0)
                            {
                                // GetBuffer returns the stream's whole backing array, which may be
                                // longer than the data, so only totalBytesRead bytes are copied.
                                byte[] buf = stream.GetBuffer();
                                Array.Clear(dbuf.buffer, 0, dbuf.buffer.Length);
                                Array.Copy(buf, dbuf.buffer, totalBytesRead);

                                dbuf.len = totalBytesRead;
                            }
                        }
                    }
                    else
                    {
                        dbuf.len = 1;
                        dbuf.buffer[0] = 1;
                    }
                
                
            
        }
        catch (Exception)
        {
            dbuf.len = 1;
            dbuf.buffer[0] = 2;
        }
        
        System.Collections.Queue queue = outQueue;

        if (dbuf.len >= 1)
        {

            lock (queue)
            {
                outQueue.Enqueue(dbuf);
            }
        }
        
        // Reopens the gate so AsyncSend can take the next queued message, even after a failure.
        cansend = true;

        if (streamForSend != null)
            streamForSend.Close();
        if (httpWebRequest != null)
            httpWebRequest.Abort();
        if (httpWebResponse != null)
            httpWebResponse.Close();
    }

    /// <summary>
    /// Marks the controller for resending and reports the last sent pack type to RushServer as an
    /// HTTP failure.
    /// </summary>
    private void ReLogin()
    {
        Instance.bNeedReSend = true;

        RushServer.Inst.ProcessHttpFailed(packType);

    }



    /// <summary>
    /// Worker-thread loop started by Awake. It runs until bIsRunning is cleared.
    /// </summary>
    public void AsyncSend(object o)
    {
        Log.Logger.Info("{0}", "xxxxxxxxxxxxxxxxxxxxxxxxxxx");
        
        // Raises the number of concurrent connections .NET allows per host.
        System.Net.ServicePointManager.DefaultConnectionLimit = 100;
        while (bIsRunning)
        {
            // Because of this sleep, a queued message can wait up to 600 ms, and sending a backlog
            // of several messages takes at least 600 ms each.
            Thread.Sleep(600);
            if (inQueue.Count > 0 && cansend)
            {
                MsgInfo msginfo = null;
                System.Collections.Queue queue = inQueue;
                lock (queue)
                {
                    msginfo = (MsgInfo)inQueue.Dequeue();
                }
                
                if ( msginfo != null)
                {
                    cansend = false;
                    AsyHttpRequest(iOSUtil.WEB_SERVER_NAME, msginfo.msgfile, msginfo.data);
                    // Cleared only after the request completes, so a BeginSend for the same type
                    // made meanwhile works on a copy.
                    msginfo.isused = false;
                }
            }


        }
        
        
    }
#endregion


    /// <summary>
    /// Coroutine that logs every packet except the two heartbeat kinds at error level, counts them
    /// in INDEX, and then yields once.
    /// </summary>
    IEnumerator writeToFiles(RushPacket packet)
    {
        if(packet is RushRHeartBeatPacket || packet is RushNHeartBeatPacket)
        {}
        else
        {
            INDEX++;
            Log.Logger.Error("{0}", "发送消息："+packet.ToString());
        }

        yield return 1;
    }
    


    /// <summary>
    /// Runs on the caller's thread. An unregistered pack type is logged and the packet dropped;
    /// otherwise a copy of the serialized bytes is queued for the worker.
    /// </summary>
    private void BeginSend(RushPacket packet, RushSendDataMode mode,RushSendDataType type)
    {
        
         byte[] tmp_buf = null;

        packType = RushPacketFactory.Inst.GetPackType(packet);
        if (!msgs.ContainsKey(packType))
        {
            Utils.Logger.Error("HTTP ERR ==> No packType: " + packet.ToString());
            return;
        }
        MsgInfo m_msg = msgs[packType];
        // The registered entry is still queued or being sent, so a fresh entry with the same type
        // and file carries this packet instead.
        if (m_msg.isused)
        {
            MsgInfo mm = new MsgInfo()
            {
                type = m_msg.type,
                msgfile = m_msg.msgfile
            };
            m_msg = mm;
        }
        
        // HTTP heartbeats use the Serialize overload that takes the mode plus false and 0; every
        // other type uses the default Serialize.
        if (type == RushSendDataType.TYPE_HTTP_HEART)
        {
            tmp_buf = RushPacketFactory.Inst.Serialize(packet, mode,false,0);
            
        }
        else
        {
            tmp_buf = RushPacketFactory.Inst.Serialize(packet);
            
        }
        m_msg.data = new byte[tmp_buf.Length];
        
        Array.Copy(tmp_buf, m_msg.data, tmp_buf.Length);


        System.Collections.Queue queue = inQueue;

        lock (queue)
        {
            inQueue.Enqueue(m_msg);
            // isused is set under the same lock as the enqueue, so the worker never sees the entry
            // queued but unmarked.
            m_msg.isused = true;
        }
    }
    
    



    
    
    /// <summary>
    /// Stops the worker loop and aborts the thread if it is still sleeping or sending.
    /// </summary>
    private void OnDestroy()
    {
        bIsRunning = false;
        if (m_t1 != null)
        {
            m_t1.Abort();
        }
        
    }

    /// <summary>
    /// Builds the pack-type table and starts the worker thread; messages must be registered before
    /// SendPackage can queue them.
    /// </summary>
    void Awake()
    {
        Log.Logger.Info("{0}", "RushHttpController Awake()");
        msgs = new Dictionary<int, MsgInfo>();  
        m_t1 = new Thread(AsyncSend);
        m_t1.Start();
        bIsRunning = true;
        
    }

    /// <summary>
    /// Adds an entry for a new type. For a known type it only replaces the file name, so data
    /// already queued in that entry is kept.
    /// </summary>
    public void RegisterMessage(int type, string msgfile)
    {
        if (!msgs.ContainsKey(type))
        {
            MsgInfo m_msg = new MsgInfo()
            {
                type = type,
                msgfile = msgfile
            };
            msgs.Add(type, m_msg);
        }
        else
        {
            MsgInfo m_msg = msgs[type];
            m_msg.msgfile= msgfile;

        }
    }
    
    /// <summary>
    /// 发送数据包
    /// 把packet把tyoe添加到要发送的消息map
    /// 第二个参数确定是用什么东西发送
    /// </summary>
    /// <param name="packet"></param>
    /// <param name="mode"></param>
    public void SendPackage(RushPacket packet, RushSendDataMode mode, RushSendDataType type)
    {
        Log.Logger.Info("{0}", "jdoe");
        
        // Only queues the packet; the network call happens later on the worker thread, and the
        // reply arrives through Update.
        BeginSend(packet, mode,type);
        
    }
   

    /// <summary>
    /// Takes at most one result per frame, so several pending replies are spread over several
    /// frames.
    /// </summary>
    void Update()
    {
        DataBuffer dbuf = null;
        if (outQueue.Count > 0)
        {
            lock (outQueue)
            {
                dbuf = (DataBuffer)outQueue.Dequeue();
            }
        }

        if (dbuf != null && dbuf.len != 0)
        {
            // Inside this branch len is 1, so the len < 6 test is always true. Every one-byte
            // result, even a one-byte reply body, shows the error popup and raises the
            // connection-failure event.
            if (dbuf.len == 1)
            {
                if (dbuf.buffer[0] == 1 || dbuf.buffer[0] == 2 || dbuf.buffer[0] == 3
               || dbuf.len < 6)
                {
                    MessageBoxManager.Instance.ShowMessage(
                        AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"),
                        POPUP_MSG_TYPE.Tip,
                        0.0F);

                    Core.EventSystem.RaisePhpConnectionFailure();
                }
            }
            else
            {
                string password = "<encryption-password>";
                // A multi-byte reply is copied to an array of its exact length before decryption,
                // because the shared buffer is 1 MiB long.
                byte[] bytes2 = new byte[dbuf.len];
                Array.Copy(dbuf.buffer, bytes2, dbuf.len);
                byte[] newBytes2 = Encryption.Decrypt_test(bytes2, password);

                
                int packTypeInfo = RushPacketFactory.Inst.GetPackType(newBytes2);
                // Points RushNetworkManager at RushServer.Inst before dispatching. The length
                // passed on is dbuf.len, the size before decryption.
                RushNetworkManager.Inst.RushServer = RushServer.Inst;

                RushServer.Inst.ProcessHttpPacket(newBytes2, KartOptions.Instance.DefaultUserSN, dbuf.len);
            }
        }
    }
    
}
