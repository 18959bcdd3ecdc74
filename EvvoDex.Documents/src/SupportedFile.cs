/*
 * SupportedFile is a value type pairing an upper-cased file extension with a file format type. The
 * Extension setter requires a leading dot and no invalid file-name characters. FormatType rejects
 * None. IsSameExtension matches case-insensitively by upper-casing its argument.
 */
using System;
using EvvoDex.Core.Common;

namespace EvvoDex.Documents {
  public struct SupportedFile {
    public SupportedFile(string extension, FileFormatType formatType) {
      // The constructor skips the setter's checks and only upper-cases the value, so a null
      // extension throws NullReferenceException here.
      _extension = extension.ToUpper();
      _formatType = formatType;
    }

    public string Extension {
      get { return _extension; }
      set {
        string extension = value;
        if (string.IsNullOrEmpty(extension)) {
          throw new ArgumentNullException();
        }
        // The value must start with a dot. For example, ".txt" is accepted and stored as ".TXT",
        // while "txt" throws.
        if (extension.IndexOf(".") != 0) {
          throw new ArgumentException();
        }
        char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
        foreach (char c in invalidFileNameChars) {
          if (extension.IndexOf(c) >= 0) {
            throw new ArgumentException();
          }
        }
        extension = extension.ToUpper();
        if (extension != _extension) {
          _extension = extension;
        }
      }
    }
    public FileFormatType FormatType {
      get { return _formatType; }
      set {
        FileFormatType formatType = value;
        // None is rejected, so a set value always names a real format.
        if (formatType == FileFormatType.None) {
          throw new ArgumentException();
        }
        if (formatType != _formatType) {
          _formatType = formatType;
        }
      }
    }

    public bool IsSameExtension(string extension) {
      if (string.IsNullOrEmpty(extension)) {
        throw new ArgumentNullException();
      }
      // Upper-casing makes ".txt" match a stored ".TXT". On a default struct the stored extension
      // is null, so the comparison returns false.
      string str = extension.ToUpper();

      return str.Equals(this.Extension);
    }

    private string _extension;
    private FileFormatType _formatType;
  }
}
