/*
 * Holds a set of on/off switches for drawing object kinds, each kept as a ProtectState, and reads
 * and writes them as a binary-serialized keys file. Load reads Protect.keys in the startup folder
 * into the static License. When that file is missing or unreadable, License gets an instance with
 * every switch at Lock, and it stays null until Load has run. On reading, the binder limits which
 * type names may be resolved. The deserialization constructor then checks a fixed header and reads
 * only the fields the stored version carries. Save always writes the current version with every
 * field.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// プロテクトの状態です。
	/// </summary>
	[Serializable]
	internal enum ProtectState
	{
		/// <summary>
		/// ロックです。
		/// </summary>
		Lock
		
		/// <summary>
		/// アンロックです。
		/// </summary>
		, Unlock
	}

	/// <summary>
	/// プロテクト キー ファイルの逆直列化で許可する型を制限します。
	/// </summary>
	internal sealed class ProtectKeysBinder : SerializationBinder
	{
		/// <summary>
		/// Matches on the full type name only and ignores assemblyName. Any other type name in the
		/// stream aborts the read with a SerializationException, which loadFile turns into a null
		/// result.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(ProtectKeys).FullName) { return typeof(ProtectKeys); }
			if (typeName == typeof(ProtectState).FullName) { return typeof(ProtectState); }
			if (typeName == typeof(Version).FullName) { return typeof(Version); }
			throw new SerializationException("Unexpected type in protect keys file.");
		}
	}

	[Serializable]
	public sealed class ProtectKeys : ICurrentVersion, ISerializable
	{
		/// <summary>
		/// 読み込まれたプロテクトキーを取得します。
		/// </summary>
		public static ProtectKeys License
		{
			// Null until Load() has run; Load(string) returns its own instance and leaves this
			// value untouched.
			get { return _protectKeys; }
		}

		/// <summary>
		/// テキスト オブジェクトの展開を制限します。
		/// </summary>
		public bool TextBase
		{
			// Returns true when the state is Unlock and false when it is Lock. Every boolean
			// property of this class maps the same way in both directions.
			get { return  _textBase == ProtectState.Unlock; }
			set { _textBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// イメージ オブジェクトの展開を制限します。
		/// </summary>
		public bool ImageBase
		{
			get { return  _imageBase == ProtectState.Unlock; }
			set { _imageBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// グループ オブジェクトの展開を制限します。
		/// </summary>
		public bool GroupBase
		{
			get { return  _groupBase == ProtectState.Unlock; }
			set { _groupBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 直線の展開を制限します。
		/// </summary>
		public bool Line
		{
			get { return  _line == ProtectState.Unlock; }
			set { _line = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 矩形の展開を制限します。
		/// </summary>
		public bool Rectangle
		{
			get { return  _rectangle == ProtectState.Unlock; }
			set { _rectangle = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 楕円の展開を制限します。
		/// </summary>
		public bool Ellipse
		{
			get { return  _ellipse == ProtectState.Unlock; }
			set { _ellipse = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// ポリゴンの展開を制限します。
		/// </summary>
		public bool Polygon
		{
			get { return  _polygon == ProtectState.Unlock; }
			set { _polygon = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 弧の展開を制限します。
		/// </summary>
		public bool Arc
		{
			get { return  _arc == ProtectState.Unlock; }
			set { _arc = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// ポリラインの展開を制限します。
		/// </summary>
		public bool PolyLine
		{
			get { return  _polyLine == ProtectState.Unlock; }
			set { _polyLine = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// ベジェ曲線の展開を制限します。
		/// </summary>
		public bool PolyBezier
		{
			get { return  _polyBezier == ProtectState.Unlock; }
			set { _polyBezier = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// フレーム用ベース オブジェクトの展開を制限します。
		/// </summary>
		public bool FrameBase
		{
			get { return  _frameBase == ProtectState.Unlock; }
			set { _frameBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 外字オブジェクトの展開を制限します。
		/// </summary>
		public bool DataFrame
		{
			get { return  _dataFrame == ProtectState.Unlock; }
			set { _dataFrame = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 採番用ベース オブジェクトの展開を制限します。
		/// </summary>
		public bool NumberBase
		{
			get { return  _numberBase == ProtectState.Unlock; }
			set { _numberBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 採番オブジェクトの展開を制限します。
		/// </summary>
		public bool NumberFrame
		{
			get { return  _numberFrame == ProtectState.Unlock; }
			set { _numberFrame = value ? ProtectState.Unlock : ProtectState.Lock; }
		}


		/// <summary>
		/// バーコード用ベース オブジェクトの展開を制限します。
		/// </summary>
		public bool BarcodeBase
		{
			get { return  _barcodeBase == ProtectState.Unlock; }
			set { _barcodeBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 日付用ベース オブジェクトの展開を制限します。
		/// </summary>
		public bool DateBase
		{
			get { return _dateBase == ProtectState.Unlock; }
			set { _dateBase = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// バーコード オブジェクト（アドオン）の展開を制限します。
		/// </summary>
		public bool BarcodeAd
		{
			get { return _barcodeAd == ProtectState.Unlock; }
			set { _barcodeAd = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// バーコード JavisCode オブジェクトの展開を制限します。
		/// </summary>
		public bool BarcodeJavisCode
		{
			get { return _barcodeJavisCode == ProtectState.Unlock; }
			set { _barcodeJavisCode = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 文字列配置オブジェクトの展開を制限します。
		/// </summary>
		public bool TypeAlign
		{
			get { return _typeAlign == ProtectState.Unlock; }
			set { _typeAlign = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// 表オブジェクトの展開を制限します。
		/// </summary>
		public bool Table
		{
			get { return _table == ProtectState.Unlock; }
			set { _table = value ? ProtectState.Unlock : ProtectState.Lock; }
		}

		/// <summary>
		/// Every switch starts as Lock. These initializers also run before the deserialization
		/// constructor's body, so a field an older file does not carry stays Lock.
		/// </summary>
		private ProtectState _textBase = ProtectState.Lock;
		private ProtectState _imageBase = ProtectState.Lock;
		private ProtectState _groupBase = ProtectState.Lock;
		private ProtectState _line = ProtectState.Lock;
		private ProtectState _rectangle = ProtectState.Lock;
		private ProtectState _ellipse = ProtectState.Lock;
		private ProtectState _polygon = ProtectState.Lock;
		private ProtectState _arc = ProtectState.Lock;
		private ProtectState _polyLine = ProtectState.Lock;
		private ProtectState _polyBezier = ProtectState.Lock;
		private ProtectState _frameBase = ProtectState.Lock;
		private ProtectState _dataFrame = ProtectState.Lock;
		private ProtectState _numberBase = ProtectState.Lock;
		private ProtectState _numberFrame = ProtectState.Lock;
		private ProtectState _barcodeBase = ProtectState.Lock;
		private ProtectState _dateBase = ProtectState.Lock;
		private ProtectState _barcodeAd = ProtectState.Lock;
		private ProtectState _barcodeJavisCode = ProtectState.Lock;
		private ProtectState _typeAlign = ProtectState.Lock;
		private ProtectState _table = ProtectState.Lock;

		/// <summary>
		/// Private, so instances come only from the Load methods or from deserialization. A fresh
		/// instance has every switch at Lock and is the fallback when no file can be read.
		/// </summary>
		private ProtectKeys()
		{
		}

		private string FileHeader
		{
			// Written by GetObjectData and compared exactly by the deserialization constructor, so
			// changing this string makes every existing keys file fail to load.
			get { return "GR-ADK PROTECT KEYS FILE"; }
		}

		public Version CurrentVersion
		{
			// Stamped into every saved file; the reader compares it with 1.0, 1.1 and 1.2.
			// Version(1,2,0,0) counts as greater than Version(1,2), whose build and revision are
			// -1, so a file saved now passes all three checks.
			get { return new Version(1, 2, 0, 0); }
		}


		private ProtectKeys(SerializationInfo info, StreamingContext context)
		{
			string header = (string)info.GetValue("Header", typeof(string));

			// A mismatch throws. loadFile catches that and returns null, so the caller falls back
			// to an all-Lock instance.
			if (! header.Equals(FileHeader))
			{
				throw new SerializationException("The header of the file does not match.");
			}

			Version version = (Version)info.GetValue("Version", typeof(Version));

			// The checks are cumulative. A file stamped 1.1 runs the first two blocks and leaves
			// TypeAlign, Table and BarcodeJavisCode at their Lock default.
			if (version >= new Version(1, 0))
			{

				_textBase = (ProtectState)info.GetValue("TextBase", typeof(ProtectState));
				_imageBase = (ProtectState)info.GetValue("ImageBase",	typeof(ProtectState));
				_groupBase = (ProtectState)info.GetValue("GroupBase", typeof(ProtectState));
				_line = (ProtectState)info.GetValue("Line",	typeof(ProtectState));
				_rectangle = (ProtectState)info.GetValue("Rectangle", typeof(ProtectState));
				// The stored key is spelled Elipse, and GetObjectData writes the same spelling.
				// The two must stay identical, or GetValue throws for a missing entry.
				_ellipse = (ProtectState)info.GetValue("Elipse", typeof(ProtectState));
				_polygon = (ProtectState)info.GetValue("Polygon", typeof(ProtectState));
				_arc = (ProtectState)info.GetValue("Arc", typeof(ProtectState));
				_polyLine = (ProtectState)info.GetValue("PolyLine", typeof(ProtectState));
				_polyBezier = (ProtectState)info.GetValue("PolyBezier", typeof(ProtectState));
				_frameBase = (ProtectState)info.GetValue("FrameBase", typeof(ProtectState));
				_dataFrame = (ProtectState)info.GetValue("DataFrame", typeof(ProtectState));
				_numberBase = (ProtectState)info.GetValue("NumberBase", typeof(ProtectState));
				_numberFrame = (ProtectState)info.GetValue("NumberFrame", typeof(ProtectState));
				_barcodeBase = (ProtectState)info.GetValue("BarcodeBase", typeof(ProtectState));
			}
			if (version >= new Version(1, 1))
			{
				_dateBase = (ProtectState)info.GetValue("DateBase", typeof(ProtectState));
				_barcodeAd = (ProtectState)info.GetValue("BarcodeAd", typeof(ProtectState));
			}
		 // Read only from files stamped 1.2 or higher.
		 if (version >= new Version(1, 2))
            		{
			_typeAlign = (ProtectState)info.GetValue("TypeAlign", typeof(ProtectState));
			_table = (ProtectState)info.GetValue("Table", typeof(ProtectState));
			_barcodeJavisCode = (ProtectState)info.GetValue("BarcodeJavisCode", typeof(ProtectState));
		            }
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// SerializationInfo looks entries up by name, so the order of these calls does not
			// matter. Every name must still match what the deserialization constructor reads.
			info.AddValue("Header", FileHeader);
			info.AddValue("Version", CurrentVersion);

			// All twenty switches are written, whichever version the instance was loaded from, so
			// a saved file carries every field the 1.2 reader expects.
			info.AddValue("TextBase", _textBase);
			info.AddValue("ImageBase", _imageBase);
			info.AddValue("GroupBase", _groupBase);
			info.AddValue("Line", _line);
			info.AddValue("Rectangle", _rectangle);
			info.AddValue("Elipse", _ellipse);
			info.AddValue("Polygon",_polygon);
			info.AddValue("Arc", _arc);
			info.AddValue("PolyLine", _polyLine);
			info.AddValue("PolyBezier", _polyBezier);
			info.AddValue("FrameBase", _frameBase);
			info.AddValue("DataFrame", _dataFrame);
			info.AddValue("NumberBase", _numberBase);
			info.AddValue("NumberFrame", _numberFrame);
			info.AddValue("BarcodeBase", _barcodeBase);
			info.AddValue("DateBase", _dateBase);
			info.AddValue("BarcodeAd", _barcodeAd);
			info.AddValue("TypeAlign", _typeAlign);
			info.AddValue("Table", _table);
			info.AddValue("BarcodeJavisCode", _barcodeJavisCode);
		}

		private static string PathName
		{
			get
			{
				// Yields the startup folder, a directory separator, then Protect.keys.
				string pathName = System.Windows.Forms.Application.StartupPath;
				pathName += System.IO.Path.DirectorySeparatorChar;
				pathName += @"Protect.keys";
				return pathName;
			}
		}

		public static void Load()
		{
			// loadFile returns null rather than throwing on a missing or malformed file, so
			// License is non-null after this call.
			ProtectKeys tempKeys = loadFile(PathName);
			if (tempKeys == null) { tempKeys = new ProtectKeys(); }

			_protectKeys = tempKeys;
		}

		private static ProtectKeys loadFile(string pathName)
		{
			FileStream fs = null;
			try
			{
				// FileShare.Read lets other readers keep the file open meanwhile. A missing or
				// locked file lands in the catch and only leaves a warning trace.
				fs = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			catch (Exception e)
			{
				Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
			}

			// Stays null when opening failed; deserialization is then skipped and null is
			// returned.
			ProtectKeys keys = null;
			if (fs != null)
			{
				try
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Binder = new ProtectKeysBinder();
					// A wrong header, a disallowed type, a missing entry or a root object of
					// another type throws here or in the cast and is caught below.
					keys = (ProtectKeys)bf.Deserialize(fs);
				}
				catch (Exception e)
				{
					Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
					keys = null;
				}
				finally
				{
					// Runs on success and failure alike, so the file handle is released before
					// returning.
					fs.Close();
				}
			}
			return keys;
		}

		/// <summary>
		/// Same fallback as Load(), but the instance is handed back instead of being stored in
		/// License.
		/// </summary>
		public static ProtectKeys Load(String pathName)
		{
			ProtectKeys keys = loadFile(pathName);
			if (keys == null) { keys = new ProtectKeys(); }
			return keys;
		}

		/// <summary>
		/// Returns false instead of throwing when the file cannot be created or written.
		/// FileMode.Create replaces any existing file, and FileShare.None blocks other access while
		/// writing.
		/// </summary>
		public static bool Save(String pathName, ProtectKeys keys)
		{
			bool result = true;

			try
			{
				using (FileStream fs = new FileStream(pathName, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					BinaryFormatter bf = new BinaryFormatter();
					// Goes through GetObjectData, so the file carries the current header and
					// CurrentVersion.
					bf.Serialize(fs, keys);
				}
			}
			catch (Exception e)
			{
				Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
				result = false;
			}

			return result;
		}

		private static ProtectKeys _protectKeys = null;
	}
}
