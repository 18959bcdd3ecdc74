using System;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
	/// <summary>
	/// テキスト効果の設定情報を管理します。
	/// </summary>
	[Serializable]
	public class TextEffect : ObjectBase
	{
		/// <summary>
		/// 効果タイプを取得または設定します。
		/// </summary>
		/// <value>効果タイプ。</value>
		public EffectType Type
		{
			get { return _type; }
			set
			{
				// Assigning an unchanged value skips BeginUpdate/EndUpdate, so no update is raised
				// for a no-op set.
				if (value != _type)
				{
					BeginUpdate();
					_type = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// AlignStyle を取得または設定します。
		/// </summary>
		/// <value>AlignStyle。</value>
		public AlignStyle AlignStyle
		{
			get { return _alignStyle; }
			set
			{
				if (value != _alignStyle)
				{
					BeginUpdate();
					_alignStyle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Type Align Character Direction を取得または設定します。
		/// </summary>
		/// <value>Type Align Character Direction。</value>
		public TypeAlignCharacterDirection CharDir
		{
			get { return _charDir; }
			set
			{
				if (value != _charDir)
				{
					BeginUpdate();
					_charDir = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// TransformStyle を取得または設定します。
		/// </summary>
		/// <value>TransformStyle。</value>
		public TransformStyle TransformStyle
		{
			get { return _transformStyle; }
			set
			{
				if (value != _transformStyle)
				{
					BeginUpdate();
					_transformStyle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 効果タイプを保持します。
		/// </summary>
		private EffectType _type = ConfigSettings.TextEffect.DefaultType;

		/// <summary>
		/// AlignStyle を保持します。
		/// </summary>
		private AlignStyle _alignStyle = ConfigSettings.TextEffect.DefaultAlignStyle;

		/// <summary>
		/// Type Align Character Direction  を保持します。
		/// </summary>
		private TypeAlignCharacterDirection _charDir = ConfigSettings.TextEffect.DefaultTypalCharDir;

		/// <summary>
		/// TransformStyle を保持します。
		/// </summary>
		private TransformStyle _transformStyle;

		/// <summary>
		/// <see cref="TextEffect"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TextEffect()
			: base()
		{
		}

		/// <summary>
		/// 指定した source で <see cref="TextEffect"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected TextEffect(TextEffect source)
			: base()
		{
			// Copies only the four effect settings; state held by ObjectBase is not copied,
			// because the base constructor runs with no arguments.
			this._type = source.Type;
			this._alignStyle = source.AlignStyle;
			this._charDir = source.CharDir;
			this._transformStyle = source.TransformStyle;
		}

		/// <summary>
		/// TextEffect クラスの新しいインスタンスを作成し、現在のインスタンスのすべてのプロパティをそのインスタンスにコピーします。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public virtual TextEffect Clone()
		{
			// Subclasses that add state must override Clone, or their copies come back as plain
			// TextEffect.
			return new TextEffect(this);
		}

		/// <summary>
		/// Written as "TextEffect_Version"; raise it when fields are added so older data can be
		/// read in a separate branch.
		/// </summary>
		public System.Version CurrentVersion
		{
			get
			{
				return new System.Version(1, 0);
			}
		}

		// this deserializetion function is called when reading.
		protected TextEffect(SerializationInfo info, StreamingContext context)
			: base()
		{
			try
			{
				// 保存したバージョンを調べる
				System.Version version = (System.Version)info.GetValue("TextEffect_Version", typeof(System.Version));
				// 保存したバージョンがバージョン1.0以上のとき
				if (version >= new System.Version(1, 0))
				{
					// Assigning through the setters runs BeginUpdate/EndUpdate for each value that
					// differs from the configured default.
					Type = (EffectType)info.GetValue("Type", typeof(EffectType));
					this.AlignStyle = (AlignStyle)info.GetValue("AlignStyle", typeof(AlignStyle));
					this.CharDir = (TypeAlignCharacterDirection)info.GetValue("CharDir", typeof(TypeAlignCharacterDirection));
					this.TransformStyle = (TransformStyle)info.GetValue("TransformStyle", typeof(TransformStyle));
				}
			}
			catch (SerializationException exception)
			{
				// The message is logged and the exception rethrown, so a caller never receives a
				// partly read object.
				System.Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
				throw;
			}
		}

		// this serialization function is called when writing.
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// バージョン情報を保存する
				info.AddValue("TextEffect_Version", CurrentVersion);
				// Key names must match those read by the deserialization constructor exactly, or
				// reading fails with SerializationException.
				info.AddValue("Type", Type);
				info.AddValue("AlignStyle", this.AlignStyle);
				info.AddValue("CharDir", this.CharDir);
				info.AddValue("TransformStyle", this.TransformStyle);
			}
			catch (SerializationException exception)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
				throw;
			}
		}
	}
}
