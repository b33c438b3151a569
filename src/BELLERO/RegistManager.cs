/*
 * Checks a registration password as an RSA signature: the password must be the Base64 of a SHA-1
 * signature, over the hash bytes held Base64-encoded in AppInfo.Hash, that verifies against
 * AppInfo.PublicKey. One shared instance loads the saved password through RegistSettings, records
 * whether it verifies, and stores a new password only when it verifies. CreatePairAndPassword and
 * CreatePassword produce a matching key pair, hash and password, and write them to Log as lines to
 * embed.
 */
using System;

using System.Windows.Forms;
using System.Security.Cryptography;

namespace BELLERO {
  /// <summary>
  /// パスワード登録
  /// </summary>
  public class RegistManager {
    /// <summary>
    /// Created by the static initializer; Get returns this same instance.
    /// </summary>
    public static RegistManager singleton = new RegistManager();

    public static RegistManager Get { get { return singleton; } }

    bool registered = false;
    public bool Registered { get { return registered; } }

    /// <summary>
    /// Returns false only when the settings fail to load; a loaded password that fails verification
    /// still returns true, with Registered left false.
    /// </summary>
    public bool LoadSettings(IWin32Window owner) {
      if (!settings.LoadSettings(owner)) return false;
      registered = CheckPassword(settings.password);
      return true;
    }

    /// <summary>
    /// パスワード
    /// </summary>
    public string Password { get { return settings.password; } }

    /// <summary>
    /// パスワードを登録
    /// </summary>
    /// <param name="password"></param>
    /// <returns></returns>
    public bool SetPassword(string password, IWin32Window owner) {
      // A rejected password leaves both registered and the saved settings unchanged.
      if (!CheckPassword(password)) return false;
      registered = true;

      settings.password = password;
      settings.SaveSettings(owner);
      return true;
    }

    /// <summary>
    /// パスワードチェック
    /// </summary>
    /// <param name="password"></param>
    /// <returns></returns>
    public static bool CheckPassword(string password) {
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      rsa.FromXmlString(AppInfo.PublicKey);

      // Decoded hash bytes that the password's signature must have been made over.
      byte[] sig64 = Convert.FromBase64String(AppInfo.Hash);

      byte[] sig;
      try {
        // A password that is not valid Base64 ends here as false instead of throwing.
        sig = Convert.FromBase64String(password);
      } catch {
        return false;
      }
      // Mono's VerifyHash throws for an empty signature, where .NET answers false.
      if (sig.Length == 0) return false;
      // The OID, which .NET and Mono both take; Mono refuses the name "SHA1" here.
      return rsa.VerifyHash(sig64, CryptoConfig.MapNameToOID("SHA1"), sig);
    }

    private RegistSettings settings = new RegistSettings();

    /// <summary>
    /// 工具用。ペアとパスワードを作る
    /// </summary>
    /// <param name="msg"></param>
    public static void CreatePairAndPassword(string msg) {
      //秘密鍵と公開鍵を作成
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      // false leaves the private parameters out, so only publicKey is fit for AppInfo.PublicKey.
      string publicKey = rsa.ToXmlString(false);
      string privateKey = rsa.ToXmlString(true);

      string hash;
      string password = CreatePassword(msg, privateKey, out hash);

      Log.Puts("// パスワード //");
      Log.Puts(password);
      Log.Puts("");

      Log.Puts("// ハッシュ //");
      Log.Puts(hash);
      Log.Puts("");

      Log.Puts("// 公開鍵 //");
      Log.Puts(publicKey);
      Log.Puts("");

      Log.Puts("// 秘密鍵 //");
      Log.Puts(privateKey);
      Log.Puts("");

      Log.Puts("// ハッシュ元の文字列 //");
      Log.Puts(msg);
      Log.Puts("");

      Log.Puts("// プログラムに埋め込む //");
      Log.Puts("AppInfo.PublicKey = @\"" + publicKey + "\";");
      Log.Puts("AppInfo.Hash = @\"" + hash + "\";");
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of msg with SHA-1, returns that hash as Base64 in hash, and signs it
    /// with privateKey; CheckPassword accepts the returned Base64 signature once hash is set as
    /// AppInfo.Hash and the matching public key as AppInfo.PublicKey.
    /// </summary>
    public static string CreatePassword(string msg, string privateKey, out string hash) {
      //作った鍵をバイナリで持っていくと
      //テキストモードで改行コードを変えられて
      //本体の鍵と違ってるっぽいんで
      //XML文字列にして持ってく
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      rsa.FromXmlString(privateKey);

      //データをUTF8文字列の*バイナリ*にする
      byte[] data = System.Text.Encoding.UTF8.GetBytes(msg);

      //ハッシュを返す
      SHA1Managed sha1 = new SHA1Managed();
      byte[] sha1Sig64 = sha1.ComputeHash(data);
      hash = Convert.ToBase64String(sha1Sig64);

      byte[] sig = rsa.SignHash(sha1Sig64, "SHA1");

      return Convert.ToBase64String(sig);
    }
  }
}
