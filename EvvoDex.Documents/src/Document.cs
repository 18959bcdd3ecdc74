/*
 * Document is the top-level model object: a name, a path and a collection of pages. Its setters
 * raise change notifications through the base class only when a value really changes. The copy
 * constructor clones the pages, and only the pages go into the serialized stream, under a version
 * tag. RegistryTool is a set of static helpers that read and write per-user profile values under a
 * product-specific registry key. It also builds per-user data folders under the roaming
 * application-data and personal folders, creating any level that is missing.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Windows.Forms;
using EvvoDex.Core.Common;

namespace EvvoDex.Documents {
  [Serializable]
  public class Document : ObjectBase {
    public virtual string Name {
      get { return _name; }
      set {
        // The comparison means assigning the current value again raises no change notification.
        if (value != _name) {
          _name = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual string PathName {
      get { return _pathName; }
      set {
        if (value != _pathName) {
          _pathName = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual PageCollection Pages {
      get { return _pages; }
    }

    public Document() {
    }
    // コピーコンストラクタ
    protected Document(Document source)
      : base(source) {
      // Name and PathName go through their setters, so change notifications can fire while the
      // copy is being built. Pages are rebuilt by CloneCopy, which clears this collection and adds
      // a Clone of each source page, so the copy's pages are separate objects.
      this.Name = source.Name;
      this.PathName = source.PathName;
      this.Pages.CloneCopy(source.Pages);
    }

    // Clone
    public Document Clone() {
      return new Document(this);
    }

    // シリアライズ
    public Version CurrentVersion {
      // A new Version is built on each read. It is written as Document_Version and compared
      // against 1.0 when loading.
      get { return new Version(1, 4); }
    }
    /// <summary>
    /// Only Pages is read back from the stream. Name keeps its empty default and PathName stays
    /// null until a caller sets them.
    /// </summary>
    protected Document(SerializationInfo info, StreamingContext context) {
      try {
        Version version = (Version)info.GetValue("Document_Version", typeof(Version));
        if (version >= new Version(1, 0)) {
          this.Pages.Copy((PageCollection)info.GetValue("Pages", typeof(PageCollection)));
        }
      } catch (SerializationException exception) {
        // The failure is logged and rethrown, so the caller still receives the
        // SerializationException.
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }
    /// <summary>
    /// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
    /// </summary>
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      try {
        // These key names must match the ones the deserialization constructor reads.
        info.AddValue("Document_Version", this.CurrentVersion);
        info.AddValue("Pages", this.Pages);
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }

    private string _name = string.Empty;
    private string _pathName;
    private PageCollection _pages = new PageCollection();
  }

  public class RegistryTool : Document {
    /*
     *　ユーティリティ
     * 　　プロファイル読込
     * 
     *　パラメータ
     *　　　Key　キー値　
     *　　Name　プロファイル名
     *　戻り値
     *　　プロファイル値
     */
    public static object GetProfileObject(string key, string name, object defVal) {
      // The key is built as Software\EvvoDex\ProductName\key under HKEY_CURRENT_USER on Windows,
      // where the separator is a backslash. For example, key "Settings" with product "Foo" opens
      // Software\EvvoDex\Foo\Settings. defVal is returned when the key is missing, when the value
      // is missing, or when any exception is thrown.
      object ret = defVal;
      try {
        string localKey = "Software";
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + "EvvoDex";
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + Application.ProductName; ;
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + key;
        // The key is opened read-only, and OpenSubKey returns null when it does not exist.
        RegistryKey rkey = Registry.CurrentUser.OpenSubKey(localKey, false);
        if (rkey != null) {
          ret = rkey.GetValue(name);
          rkey.Close();
        }
        // GetValue returns null when the named value is absent, so this falls back to the default.
        if (ret == null) {
          ret = defVal;
        }

      } catch (Exception) {
        ret = defVal;
      }
      return ret;
    }

    /*
     * 
     *　ユーティリティ
     *　　プロファイル書込
     * 
     *　パラメータ
     *　　　key　キー値
     *　　 name　プロファイル名
     *　　  val　設定する値
     *　戻り値
     *　　true..設定成功
     */
    public static bool WriteProfileObject(string key, string name, object val) {
      bool ret = false;
      try {
        string localKey = "Software";
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + "EvvoDex";
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + Application.ProductName; ;
        localKey = localKey + Path.DirectorySeparatorChar;
        localKey = localKey + key;
        // CreateSubKey opens the key for writing, creating it and any missing parents first.
        RegistryKey rkey = Registry.CurrentUser.CreateSubKey(localKey);
        if (rkey != null) {
          // SetValue picks the registry value kind from the runtime type of val. True is returned
          // only after the write has completed, and any exception, such as denied access, yields
          // false.
          rkey.SetValue(name, val);
          rkey.Close();
          ret = true;
        }
      } catch (Exception) {
        ret = false;
      }
      return ret;
    }
    /*
     * 
     *　ユーティリティ
     *　　ユーザーディレクトリへのパス取得
     *　パラメータ
     * 　 なし
     * 　戻り値
     *　　ユーザーディレクトリへのパス
     */
    public static string GetUserAppDataPath() {
      // Builds ApplicationData\CompanyName\ProductName and creates each level if it does not
      // exist. The returned path has no trailing separator.
      string ret = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      ret = ret + Path.DirectorySeparatorChar;
      ret = ret + Application.CompanyName;
      if (!Directory.Exists(ret)) {
        Directory.CreateDirectory(ret);
      }
      ret = ret + Path.DirectorySeparatorChar;
      ret = ret + Application.ProductName;
      if (!Directory.Exists(ret)) {
        Directory.CreateDirectory(ret);
      }
      return ret;
    }
    /*
     * 
     *　ユーティリティ
     *　　ユーザーディレクトリへのパス取得
     *　パラメータ
     * 　 なし
     * 　戻り値
     *　　ユーザーディレクトリへのパス
     */
    public static string GetUserDataPath() {
      // Same as GetUserAppDataPath, but rooted at the user's Personal (documents) folder.
      string ret = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      ret = ret + Path.DirectorySeparatorChar;
      ret = ret + Application.CompanyName;
      if (!Directory.Exists(ret)) {
        Directory.CreateDirectory(ret);
      }
      ret = ret + Path.DirectorySeparatorChar;
      ret = ret + Application.ProductName;
      if (!Directory.Exists(ret)) {
        Directory.CreateDirectory(ret);
      }
      return ret;
    }
  }
}
