using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// VectorTextの一文字毎の情報。
	/// </summary>
	[Serializable]
	public class CharacterInfo : ObjectBase
	{
		/// <summary>
		/// 文字。
		/// </summary>
		protected string _letter;

		/// <summary>
		/// 文字。
		/// </summary>
		public string Letter
		{
			get
			{
				return _letter;
			}
			set
			{
				_letter = value;
			}
		}

		/// <summary>
		/// 矩形情報。
		/// </summary>
		public RectD Bounds
		{
			get
			{
				return _bounds;
			}
			set
			{
				_bounds = value;
			}
		}

		/// <summary>
		/// 文字の接線・法線の角度
		/// </summary>
		public double Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		/// <summary>
		/// 矩形情報。
		/// </summary>
		protected RectD _bounds = RectD.Empty;

		/// <summary>
		/// 文字の角度
		/// </summary>
		protected double _angle = 0.0;

		/// <summary>
		/// 基本となるコンストラクタ。
		/// </summary>
		/// <param name="letter">文字</param>
		/// <param name="bounds">矩形情報</param>
		/// <param name="angle">文字の角度</param>
		public CharacterInfo(string letter, RectD bounds, double angle)
		{
			_letter = letter;
			_bounds = bounds;
			_angle = angle;
		}

		/// <summary>
		/// 現在の使用バージョンを取得します。
		/// </summary>
		/// <value></value>
        public System.Version CurrentVersion
		{
			get
			{
                return new System.Version(1, 0);
			}
		}

		#region Serializable
		/// <summary>
		/// Reconstructs an object based on a SerializationInfo instance.
		/// </summary>
		/// <param name="info">instance of SerializationInfo with the reconstruction-data.</param>
        protected CharacterInfo(SerializationInfo info, StreamingContext context)
		{
			try
			{
                // The version is read first so that fields added later can be gated on it; a
                // stream without this key throws SerializationException, which is logged and
                // rethrown.
                System.Version version = (System.Version)info.GetValue("CharacterInfo_Version", typeof(System.Version));

                // Any version at or above 1.0 reads the 1.0 fields, so a newer writer's stream
                // still loads its first three fields.
                if (version >= new System.Version(1, 0))
				{
                    Letter = (string)info.GetValue("CharacterInfo_Letter", typeof(string));
                    Bounds = (RectD)info.GetValue("CharacterInfo_Bounds", typeof(RectD));
                    Angle = (double)info.GetValue("CharacterInfo_Angle", typeof(double));
				}
			}
			catch (SerializationException ex)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Retrieves an object based on a SerializationInfo instance.
		/// </summary>
		/// <param name="info">instance of SerializationInfo with the reconstruction-data.</param>
		/// <param name="context">context informations.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// Save the version of this class.
				info.AddValue("CharacterInfo_Version", CurrentVersion);
                info.AddValue("CharacterInfo_Letter", Letter);
				info.AddValue("CharacterInfo_Bounds", Bounds);
                info.AddValue("CharacterInfo_Angle", Angle);
			}
			catch (SerializationException ex)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
				throw;
			}
		}
		#endregion
	}
}
