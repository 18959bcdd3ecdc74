namespace EvvoDex.Core.Papers
{
	#region ConfigSettings

	/// <summary>
	/// Represents the class that configures various settings.
	/// </summary>
	public sealed class ConfigSettings
	{
		#region Construction and Destruction

		#region ConfigSettings()

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigSettings"/> class.
		/// </summary>
		public ConfigSettings()
		{
		}

		#endregion

		#endregion

		#region PapersFile

		/// <summary>
		/// Both defaults come from the application settings, so the file name and format can change
		/// without a rebuild.
		/// </summary>
		public struct PapersFile
		{
			#region Properties
			#region DefaultPapersFileName

			/// <summary>
			/// Gets the default file name of the paper settings.
			/// </summary>
			public static string DefaultPapersFileName
			{
				// Gets the default file name of the paper settings.
				get { return Properties.Settings.Default.PapersFile_FileName; }
			}

			#endregion

			#region DefaultPapersFileFormat

			/// <summary>
			/// Gets the default file format of the paper settings.
			/// </summary>
			public static Common.FileFormatType DefaultPapersFileFormat
			{
				// Gets the default file format of the paper settings.
				get { return Properties.Settings.Default.PapersFile_FileFormat; }
			}

			#endregion

			#endregion
		}
		
		#endregion
	}

	#endregion
}
