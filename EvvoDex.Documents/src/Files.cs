/*
 * Reads and writes Document objects as SOAP or binary serialized files, picking the format from
 * the file's extension by looking it up in a shared static list of SupportedFile entries.
 * DocumentFiles must be filled before loading or saving, because with an empty list every path
 * maps to FileFormatType.None. Loading deserializes through DocumentBinder, which stops at any
 * type outside a small allowed set, and signals any failure by returning null. Saving returns
 * false only when access is denied and rethrows other errors.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using EvvoDex.Core.Common;

namespace EvvoDex.Documents {
  public static class Files {
    /// <summary>
    /// Setting replaces the whole list and keeps the given order, which decides which entry wins
    /// when two accept the same extension; null throws before the list is cleared, so the old
    /// entries stay.
    /// </summary>
    public static SupportedFile[] DocumentFiles {
      get { return _documentFiles.ToArray(); }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        _documentFiles.Clear();
        _documentFiles.AddRange(value);
      }
    }

    /// <summary>
    /// Path.GetExtension keeps the leading dot, so "report.xyz" is looked up as ".xyz" and a name
    /// with no extension as an empty string; the first SupportedFile whose IsSameExtension accepts
    /// it gives the result, and no match yields None.
    /// </summary>
    public static FileFormatType GetFormatType(string pathName) {
      if (string.IsNullOrEmpty(pathName)) {
        throw new ArgumentNullException();
      }
      char[] invalidPathChars = Path.GetInvalidPathChars();
      foreach (char c in invalidPathChars) {
        if (pathName.IndexOf(c) >= 0) {
          throw new ArgumentException();
        }
      }
      string extension = Path.GetExtension(pathName);
      FileFormatType formatType = FileFormatType.None;
      foreach (SupportedFile file in _documentFiles) {
        if (file.IsSameExtension(extension)) {
          formatType = file.FormatType;
          break;
        }
      }
      return formatType;
    }

    public static Document LoadDocumentFile(string pathName) {
      if (string.IsNullOrEmpty(pathName)) {
        throw new ArgumentNullException();
      }

      Document document = null;
      // A missing file is not an error: the method returns null, as it also does for an unknown
      // extension, since no switch case handles None.
      if (File.Exists(pathName)) {
        FileFormatType formatType = GetFormatType(pathName);
        using (var stream = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.None, 8, FileOptions.None)) {
          try {
            switch (formatType) {
              case FileFormatType.Soap:
                var soapFormatter = new SoapFormatter();
                // The binder is set before Deserialize so each type named in the stream must pass
                // DocumentBinder before it is used.
                soapFormatter.Binder = new DocumentBinder();
                document = (Document)soapFormatter.Deserialize(stream);
                break;
              case FileFormatType.Binary:
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new DocumentBinder();
                document = (Document)binaryFormatter.Deserialize(stream);
                break;
            }
          }
          catch {
            // Every failure ends here and leaves document null, including the binder's
            // SerializationException and a root object that is not a Document.
            System.Console.WriteLine("Failed to deserialize.");
          }
          finally {
            stream.Close();
          }
        }
      }
      return document;
    }

    public static bool SaveDocumentFile(string pathName, Document document) {
      if (string.IsNullOrEmpty(pathName)) {
        throw new ArgumentNullException();
      }
      if (document == null) {
        throw new ArgumentNullException();
      }
      FileFormatType formatType = GetFormatType(pathName);
      try {
        using (FileStream stream = new FileStream(pathName, FileMode.Create, FileAccess.Write, FileShare.None, 8, FileOptions.None)) {
          try {
            switch (formatType) {
              case FileFormatType.Soap:
                var soapFormatter = new SoapFormatter();
                soapFormatter.Serialize(stream, document);
                break;
              case FileFormatType.Binary:
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, document);
                break;
              default:
                // An extension with no SOAP or binary entry lands here; the NotSupportedException
                // skips the catch below and is logged and rethrown by the outer handler.
                throw new NotSupportedException();
            }
          }
          catch (SerializationException exception) {
            System.Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
            throw;
          }
          finally {
            stream.Close();
          }
        }
      }
      catch (UnauthorizedAccessException accessException) {
        // Only denied access becomes a false result, after a message box showing the path; other
        // exceptions are logged to the console and rethrown, so true means the document was
        // written.
        if (accessException != null) {
          string format = pathName + "\nへのアクセスが拒否されました。";
          System.Windows.Forms.MessageBox.Show(format, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return false;
      }
      catch (System.Exception e) {
        System.Console.WriteLine("{0} Exception caught.", e);
        throw;
      }

      return true;
    }

    /// <summary>
    /// 文書ファイルから復元できる型を、このプログラムの型と、それが持つ値の型に限ります。
    /// ほかの型があれば SerializationException で読み込みを終えます。
    /// </summary>
    private sealed class DocumentBinder : SerializationBinder {
      /// <summary>
      /// The simple assembly name is checked first, so Type.GetType only loads from the program's
      /// own assemblies, System.Drawing and the core library; an empty name matches none of these
      /// and throws.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName) {
        // 型を読み込む前に、アセンブリの簡易名で絞ります。
        string name = string.IsNullOrEmpty(assemblyName) ? string.Empty : new AssemblyName(assemblyName).Name;
        bool allowed = name.StartsWith("EvvoDex.", StringComparison.Ordinal)
          || name == "System.Drawing"
          || name == typeof(object).Assembly.GetName().Name;
        Type type = allowed ? Type.GetType(typeName + ", " + assemblyName, false) : null;
        if (type == null || !IsAllowed(type)) {
          throw new SerializationException("Unexpected type in the document file: " + typeName);
        }
        return type;
      }

      /// <summary>
      /// Arrays and generic types are checked part by part: for List&lt;Color&gt;, Color passes as
      /// a System.Drawing value type and the List&lt;&gt; definition passes by its namespace, while
      /// Dictionary&lt;string, Type&gt; fails because Type is in the System namespace and is none
      /// of the listed types.
      /// </summary>
      private static bool IsAllowed(Type type) {
        if (type.IsArray) {
          return IsAllowed(type.GetElementType());
        }
        if (type.IsGenericType) {
          foreach (Type argument in type.GetGenericArguments()) {
            if (!IsAllowed(argument)) {
              return false;
            }
          }
          type = type.GetGenericTypeDefinition();
        }
        string name = type.Assembly.GetName().Name;
        if (name.StartsWith("EvvoDex.", StringComparison.Ordinal)) {
          return true;
        }
        // System.Drawing からは Color などの値の型だけを受け付けます。
        if (name == "System.Drawing") {
          return type.IsValueType;
        }
        if (type.Assembly != typeof(object).Assembly) {
          return false;
        }
        if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
          || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
          || type == typeof(Version) || type == typeof(Nullable<>)) {
          return true;
        }
        // コレクションと、日付の部品が持つ書式のカルチャと暦を受け付けます。
        return type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic"
          || type.Namespace == "System.Globalization";
      }
    }

    /// <summary>
    /// Shared by every member here: GetFormatType reads it and the DocumentFiles setter replaces
    /// its contents.
    /// </summary>
    private static CollectionBase<SupportedFile> _documentFiles = new CollectionBase<SupportedFile>();
  }
}
