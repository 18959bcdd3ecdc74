/*
 * A text drawing object on top of ObjectBase that holds one string and carries it through cloning
 * and binary serialization.
 */
using System;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// テキスト オブジェクトです。
	/// </summary>
	[Serializable]
	public class TextText : ObjectBase
	{
		/// <summary>
		/// String値を取得、設定します。
		/// </summary>
		public string Text
		{
			get { return _text; }
			set
			{
				// The string != operator compares contents, so assigning equal text skips the
				// BeginUpdate and EndUpdate(true) bracket.
				if (value != _text)
				{
					BeginUpdate();
					_text = value;
					EndUpdate(true);
				}
			}
		}

		private string _text = string.Empty;

		/// <summary>
		/// 本クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TextText() : base()
		{
		}

		#region Hidden method

		/// <summary>
		/// 指定したインスタンスを基に、インスタンスを複製します。コピー元が複雑なオブジェクトの場合は、ディープ コピーを行います。
		/// </summary>
		/// <param name="source">このインスタンスの基になるインスタンスを指定します。</param>
		protected TextText(TextText source) : base(source)
		{
			// Strings are immutable, so sharing the reference is enough for an independent copy.
			_text = source.Text;
		}

		/// <summary>
		/// 独自に定義したCloneメソッドを実行し、本インスタンスと同じ内容を持つ完全に独立したインスタンスを作成します。
		/// </summary>
		/// <returns>作成したインスタンスへの参照を返します。</returns>
		public virtual TextText Clone()
		{
			// Builds the copy through the protected copy constructor, which first copies the
			// ObjectBase part via base(source).
			return new TextText(this);
		}

		/// <summary>
		/// 現在のバージョンを呼び出します。
		/// </summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// 逆直列化コンストラクタです。
		/// </summary>
		protected TextText(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			try
			{
				Version ver = (Version)info.GetValue("TextText_Version", typeof (Version));

				// A stored version below 1.0 leaves Text at string.Empty.
				if (ver >= new Version(1, 0))
				{
					// Assigned through the property, so a non-empty stored string triggers
					// BeginUpdate and EndUpdate during deserialization. An empty one equals the
					// initial string.Empty and skips them.
					Text = (string)info.GetValue("Text", typeof(string));
				}
			}
			catch (SerializationException se)
			{
				Console.WriteLine("Failed to serialize. Reason: " + se.Message);
				// The bare throw rethrows with the original stack trace after logging to the
				// console.
				throw ;
			}
		}

		/// <summary>
		/// 直列化を行います。
		/// </summary>
		/// <param name="info">SerializationInfoを指定します.</param>
		/// <param name="context">StreamingContextを指定します.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,  Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// Writes exactly the two entries that the deserialization constructor reads back.
				info.AddValue("TextText_Version", CurrentVersion);
				info.AddValue("Text", Text);
			}
			catch (SerializationException se)
			{
				Console.WriteLine("Failed to serialize. Reason: " + se.Message);
				throw ;
			}
		}

		#endregion
	}
}
