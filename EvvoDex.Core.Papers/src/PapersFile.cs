#region Using Directives

using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

using EvvoDex.Core.Common;

#endregion

namespace EvvoDex.Core.Papers
{
	#region PapersFile

	/// <summary>
	/// Represents the file of the paper setting class.
	/// </summary>
	public static class PapersFile
	{
		#region PapersBinder

		/// <summary>
		/// Limits the types that can be restored from a paper settings file.
		/// </summary>
		private sealed class PapersBinder : SerializationBinder
		{
			/// <summary>
			/// A missing assembly name is compared as an empty string and so matches none of the
			/// allowed assemblies.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the simple assembly name is compared, so version and key parts of the name
				// do not affect the check.
				string name = string.IsNullOrEmpty(assemblyName) ? string.Empty : new AssemblyName(assemblyName).Name;

				// Accept only types of this library, the common library and plain data and collection types of the core runtime.
				bool allowed = name == typeof(Paper).Assembly.GetName().Name
					|| name == typeof(ObjectBase).Assembly.GetName().Name
					|| name == typeof(object).Assembly.GetName().Name;

				// Type.GetType is asked not to throw, so an unknown type yields null and falls
				// into the exception below.
				Type type = allowed ? Type.GetType(typeName + ", " + assemblyName, false) : null;

				// Any type that fails resolution or the check ends loading of the whole file.
				if (type == null || !IsAllowed(type))
					throw new SerializationException("Unexpected type in the paper settings file: " + typeName);

				return type;
			}

			private static bool IsAllowed(Type type)
			{
				// Arrays are judged by their element type, so an array of an allowed type is
				// allowed.
				if (type.IsArray)
					return IsAllowed(type.GetElementType());

				// Every generic argument must pass before the generic definition itself is
				// checked.
				if (type.IsGenericType)
				{
					foreach (Type argument in type.GetGenericArguments())
						if (!IsAllowed(argument))
							return false;
					type = type.GetGenericTypeDefinition();
				}

				Assembly assembly = type.Assembly;
				if (assembly == typeof(Paper).Assembly || assembly == typeof(ObjectBase).Assembly)
					return true;
				// Types from any assembly besides this library, the common library and the core
				// runtime are refused.
				if (assembly != typeof(object).Assembly)
					return false;

				if (type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string)
					|| type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan)
					|| type == typeof(Guid) || type == typeof(Version) || type == typeof(Nullable<>))
					return true;

				// Other core runtime types are accepted only from the two plain collection
				// namespaces.
				return type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
			}
		}

		#endregion

		#region Methods

		#region GetDefaultInfo

		/// <summary>
		/// Gets the default information of the paper settings.
		/// </summary>
		/// <param name="pathName">The default path and file name of the paper settings.</param>
		/// <param name="fileFormat">The default file format of the paper settings.</param>
		public static void GetDefaultInfo(out string pathName, out FileFormatType fileFormat)
		{
			// Gets the application directory.
			pathName = System.Windows.Forms.Application.StartupPath;

			// Appends a DirectorySeparatorChar value to the pathName.
			pathName = pathName + Path.DirectorySeparatorChar;

			// Appends the default file name of the paper settings to the pathName value.
			pathName = pathName + ConfigSettings.PapersFile.DefaultPapersFileName;

			// Sets the default file format of the paper settings to the fileFormat value
			fileFormat = ConfigSettings.PapersFile.DefaultPapersFileFormat;
		}

		#endregion

		#region Load()

		/// <summary>
		/// Deserializes the paper settings from the default file.
		/// </summary>
		public static PaperCollection Load()
		{
			// Load with no arguments reads the file beside the application in the format from the
			// settings.
			string pathName;
			FileFormatType fileFormat;

			// Get the default information of the paper settings.
			GetDefaultInfo(out pathName, out fileFormat);

			// Call the Load method to deserialize the paper settings.
			return Load(pathName, fileFormat);
		}

		#endregion

		#region Load(string pathName, FileFormatType fileFormat)

		/// <summary>
		/// Deserializes the paper settings from the specified file.
		/// </summary>
		/// <param name="pathName">The file path and name that contains the paper settings.</param>
		/// <param name="fileFormat">The format of the paper settings file.</param>
		/// <returns>Deserialized paper settings.</returns>
		/// <exception cref="SerializationException">Serialization error.</exception>
		public static PaperCollection Load(string pathName, FileFormatType fileFormat)
		{
			// Determine if an exception occurs.
			if (string.IsNullOrEmpty(pathName))
			{
				// End processing.
				throw new ArgumentNullException();
			}
			
			// Stays null when the file is missing or the format is Xml, so callers must handle a
			// null collection.
			PaperCollection papers = null;

			// Determine if the paper settings file exists.
			if (File.Exists(pathName))
			{
				// Open the file containing the paper settings.
				using (FileStream fs = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.None, 8, FileOptions.None))
				{
					// Deserialize process
					try
					{
						// according to the file format.
						switch (fileFormat)
						{
							// Binary format
							case FileFormatType.Binary:
								// Both formatters use the binder, so only the types it allows can
								// be restored from the file.
								BinaryFormatter bf = new BinaryFormatter();
								bf.Binder = new PapersBinder();
								// The cast throws InvalidCastException if the file holds another
								// allowed type, and that exception is not caught below.
								papers = (PaperCollection)bf.Deserialize(fs);
								break;

							// Soap format
							case FileFormatType.Soap:
								SoapFormatter sf = new SoapFormatter();
								sf.Binder = new PapersBinder();
								papers = (PaperCollection)sf.Deserialize(fs);
								break;

							// XML format
							case FileFormatType.Xml:
								// The Xml format reads nothing and leaves the result null.
								break;
						}
					}
					catch (SerializationException e)
					{
						// Outputs the reasons for the failure of serialization.
						Console.WriteLine("Failed to deserialize. Reason: " + e.Message);

						// End processing.
						throw;
					}
					finally
					{
						// Close the file.
						fs.Close();
					}
				}
			}
			
			// Returns the paper settings.
			return papers;
		}

		#endregion

		#region Save()

		/// <summary>
		/// Serializes the paper settings to the default file.
		/// </summary>
		public static bool Save(PaperCollection papers)
		{
			// Save with only the collection writes to the same default path and format that Load
			// reads.
			string pathName;
			FileFormatType fileFormat;

			// Get the default information of the paper settings.
			GetDefaultInfo(out pathName, out fileFormat);

			// Call the Save method to serilize the paper settings.
			return Save(papers, pathName, fileFormat);
		}
		#endregion

		#region Save(PaperCollection papers, string pathName, FileFormatType fileFormat)

		/// <summary>
		/// Serializes the paper settings to the specified file.
		/// </summary>
		/// <param name="papers">The paper settings to serialize.</param>
		/// <param name="pathName">The path and file name to serialze the paper settings.</param>
		/// <param name="fileFormat">The file format of the serializing paper settings.</param>
		/// <exception cref="SerializationException">Serialization error.</exception>
		/// <remarks>If a file with the same name exists, it will be overwritten.</remarks>
		public static bool Save(PaperCollection papers, string pathName, FileFormatType fileFormat)
		{
			// Determine if an exceptoin occurs.
			if ((papers == null) || string.IsNullOrEmpty(pathName))
			{
				// End processing.
				throw new ArgumentNullException();
			}

			// Create or overwrite the file containing the paper settings.
			using (FileStream fs = new FileStream(pathName, FileMode.Create, FileAccess.Write, FileShare.None, 8, FileOptions.None))
			{
				// Serialize process
				try
				{
					// according to the file format.
					switch (fileFormat)
					{
						// Binary format
						case FileFormatType.Binary:
							// No binder is set when writing; the binder only matters when reading.
							BinaryFormatter bf = new BinaryFormatter();
							bf.Serialize(fs, papers);
							break;

						// Soap format
						case FileFormatType.Soap:
							SoapFormatter sf = new SoapFormatter();
							sf.Serialize(fs, papers);
							break;

						// XML format
						case FileFormatType.Xml:
							// With the Xml format the file is still created or emptied by
							// FileMode.Create, yet nothing is written, and the method still
							// returns true.
							break;
					}
				}
				catch (SerializationException e)
				{
					// Outputs the reasons for the failure of serialization.
					Console.WriteLine("Failed to serialize. Reason: " + e.Message);

					// End processing.
					throw;
				}
				finally
				{
					// Close the file.
					fs.Close();
				}
			}
			// Return this function has done successfully.
			return true;
		}

		#endregion

		#endregion
	}

	#endregion
}
