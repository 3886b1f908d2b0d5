/// <summary>
/// Keeps one shared instance, built when the type first initializes, which reads UserName.txt from
/// Unity's persistent data path.
/// </summary>
public class LoginInfo {
 private LoginInfo() {
   string path = UnityEngine.Application.persistentDataPath + "/UserName.txt";
   // A missing file throws here, so initializing the Instance field fails.
   string text = System.IO.File.ReadAllText(path);
  }
    
  public static readonly LoginInfo Instance = new LoginInfo();

    public void ReadUserInfo(string text) {
    }
}
