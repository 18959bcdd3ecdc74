/*
 * Stores an image's transparency and monotone settings. Each property setter wraps a real change
 * in BeginUpdate/EndUpdate(true) from ObjectBase. Copies are made through a protected copy
 * constructor that Clone calls. Binary serialization writes a version tag followed by named
 * values, and the deserializing constructor reads them back under the same keys.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
	/// <summary>
	/// 画像効果の設定情報を管理します。
	/// </summary>
	[Serializable]
	public class ImageEffect : ObjectBase
	{
		/// <summary>
		/// Transparent を取得または設定します。
		/// </summary>
		/// <value>Transparent。</value>
		public bool Transparent
		{
			get { return _transparent; }
			set
			{
				// The update cycle runs only when the value actually changes, so assigning the
				// current value again triggers no BeginUpdate/EndUpdate pair.
				if (value != _transparent)
				{
					BeginUpdate();
					_transparent = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// TransparentColor を取得または設定します。
		/// </summary>
		/// <value>TransparentColor。</value>
		public Color TransparentColor
		{
			get { return _transparentColor; }
			set
			{
				if (value != _transparentColor)
				{
					BeginUpdate();
					_transparentColor = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// TransparentRatio を取得または設定します。
		/// </summary>
		/// <value>TransparentRatio。</value>
		public double TransparentRatio
		{
			get { return _transparentRatio; }
			set
			{
				// The comparison is exact double equality. Because NaN never equals itself,
				// assigning NaN runs the update cycle every time, even when the field already
				// holds NaN.
				if (value != _transparentRatio)
				{
					BeginUpdate();
					_transparentRatio = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// MonotoneType を取得または設定します。
		/// </summary>
		/// <value>MonotoneType。</value>
		public MonotoneType MonotoneType
		{
			get { return _monotoneType; }
			set
			{
				if (value != _monotoneType)
				{
					BeginUpdate();
					_monotoneType = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// MonotoneColor を取得または設定します。
		/// </summary>
		/// <value>MonotoneColor。</value>
		public Color MonotoneColor
		{
			get { return _monotoneColor; }
			set
			{
				if (value != _monotoneColor)
				{
					BeginUpdate();
					_monotoneColor = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Transparent を保持します。
		/// </summary>
		private bool _transparent;

		/// <summary>
		/// TransparentColor を保持します。
		/// </summary>
		private Color _transparentColor = Color.FromArgb(0, 255, 255, 255);

		/// <summary>
		/// TransparentRatio を保持します。
		/// </summary>
		private double _transparentRatio = 100.0;

		/// <summary>
		/// MonotoneType を保持します。
		/// </summary>
		private MonotoneType _monotoneType;

		/// <summary>
		/// MonotoneColor を保持します。
		/// </summary>
		private Color _monotoneColor = Color.FromArgb(255, 0, 0, 0);

		/// <summary>
		/// <see cref="ImageEffect"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ImageEffect()
			: base()
		{
		}

		/// <summary>
		/// 指定した source で <see cref="ImageEffect"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected ImageEffect(ImageEffect source)
			: base()
		{
			// The fields are assigned directly rather than through the setters, so building a copy
			// starts no update cycle.
			this._transparent = source.Transparent;
			this._transparentColor = source.TransparentColor;
			this._transparentRatio = source.TransparentRatio;
			this._monotoneType = source.MonotoneType;
			this._monotoneColor = source.MonotoneColor;
		}

		/// <summary>
		/// ImageEffect クラスの新しいインスタンスを作成し、現在のインスタンスのすべてのプロパティをそのインスタンスにコピーします。
		/// </summary>
		/// <returns>このインスタンスのコピー。</returns>
		public virtual ImageEffect Clone()
		{
			// This always constructs a plain ImageEffect, so a derived type must override Clone to
			// return an instance of its own type.
			return new ImageEffect(this);
		}

		public System.Version CurrentVersion
		{
			get
			{
				// This value is written under "ImageEffect_Version". On reading, the fields are
				// restored only when the saved version is 1.0 or higher; otherwise they keep their
				// initializer defaults.
				return new System.Version(1, 0);
			}
		}

		// this deserializetion function is called when reading.
		protected ImageEffect(SerializationInfo info, StreamingContext context)
			: base()
		{
			try
			{
				// 保存したバージョンを調べる
				System.Version version = (System.Version)info.GetValue("ImageEffect_Version", typeof(System.Version));
				// 保存したバージョンがバージョン1.0以上のとき
				if (version >= new System.Version(1, 0))
				{
					// Values are restored through the property setters, so only those that differ
					// from the field defaults start an update cycle. For example, a stored
					// TransparentRatio of 100.0 matches the default and triggers nothing.
					this.Transparent = (bool)info.GetValue("Transparent", typeof(bool));
					this.TransparentColor = (Color)info.GetValue("TransparentColor", typeof(Color));
					this.TransparentRatio = (double)info.GetValue("TransparentRatio", typeof(double));
					this.MonotoneType = (MonotoneType)info.GetValue("MonotoneType", typeof(MonotoneType));
					this.MonotoneColor = (Color)info.GetValue("MonotoneColor", typeof(Color));
				}
			}
			catch (SerializationException exception)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
				// The exception is rethrown after logging, which keeps the original stack trace,
				// so a failed read still fails deserialization.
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
				info.AddValue("ImageEffect_Version", CurrentVersion);
				// These keys must match the ones read in the deserializing constructor. Renaming a
				// key on only one side breaks round-tripping with a SerializationException.
				info.AddValue("Transparent", this.Transparent);
				info.AddValue("TransparentColor", this.TransparentColor);
				info.AddValue("TransparentRatio", this.TransparentRatio);
				info.AddValue("MonotoneType", this.MonotoneType);
				info.AddValue("MonotoneColor", this.MonotoneColor);
			}
			catch (SerializationException exception)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
				throw;
			}
		}
	}
}
