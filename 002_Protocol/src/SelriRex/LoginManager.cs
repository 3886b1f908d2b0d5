using System;
using System.Collections;
using UnityEngine;

namespace SelriRex
{
    /// <summary>
    /// The login: the server addresses the chosen division gives (ChooseSeverPanel), the player's id
    /// and token, and the two steps: LoginHttp opens the gateway, which redirects to the game
    /// server; the system login there (ServerNodeConn) then calls loginGame, which sends the game
    /// login.
    /// </summary>
    public class LoginManager
    {
        public static string GATEWAY_SERVER_IP;
        public static int GATEWAY_SERVER_PORT;
        public static string GATEWAY_RELAY_SERVER_IP;
        public static int GATEWAY_RELAY_SERVER_PORT;
        public static string RELAY_SERVER_IP;
        public static int RELAY_SERVER_PORT;
        public static int GAME_INSTANCE_ID;
        public static int SYSTEM_INSTANCE_ID = ProtocolConstants.INST_SYS;

        private static LoginManager instance;

        public static LoginManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LoginManager();
                }
                return instance;
            }
        }

        public ulong UserId;
        public string Token = string.Empty;

        /// <summary>
        /// Runs on BackgroundWorker. Takes the id and token the platform login left in KartOptions
        /// (a non-numeric id gives 0), makes sure the network controller exists (its Update pumps
        /// the sessions), then opens the gateway.
        /// </summary>
        public IEnumerator LoginHttp()
        {
            RushNetworkController controller = RushNetworkController.Instance;
            ulong.TryParse(KartOptions.Instance.DefaultUserSN, out UserId);
            if (KartOptions.Instance.Token != null) Token = KartOptions.Instance.Token;
            yield return null;
            ServerNodeMgr.Instance.Connect(ServerNode.GATEWAY, GATEWAY_SERVER_IP, GATEWAY_SERVER_PORT);
        }

        /// <summary>
        /// The game login, with what the legacy login packet (GLoginPacket) sent; its reply
        /// (LoginResponse) goes to SystemModHandler.
        /// </summary>
        public void loginGame()
        {
            LoginRequest req = new LoginRequest();
            req.Id = KartOptions.Instance.DefaultUserSN;
            req.PlatformId = Convert.ToByte(iOSEvent.getPlatformId());
            req.Platform = SystemInfo.operatingSystem;
            req.Udid = SystemInfo.deviceUniqueIdentifier;
            req.Nation = iOSUtil.Locale();
            req.Language = KartOptions.Instance.DefaultLanguage;
            req.Model = SystemInfo.deviceModel;
            req.AppId = KartOptions.Instance.ApplicationID;
            req.AppVersion = KartOptions.Instance.ProgramVersion;
            req.DeviceToken = KartOptions.Instance.DeviceToken;
            ServerNodeMgr.Instance.SendTo(ServerNode.CONN, req);
        }
    }
}
