/*
 * Holds application settings that XmlSerializer writes and reads under an AppConfig root: a
 * workspace path, recently used files, and general and editor settings. The recent list runs
 * oldest first, newest last, and DeepClone copies the object by serializing it to memory and
 * reading it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Cymevio.Common.Framework.Settings;

namespace Cymevio.FileMaster.Main.Data.Settings
{
	#region AppConfig
	[Serializable]
	[XmlRoot("AppConfig")]
	public class AppConfig
	{
		#region Private Variables

		private string _WorkSpace;
		private List<ProjectFile> _RecentFiles;
		public int RecentFilesMax = 10;
		private GeneralSettings _GeneralSettings;
		private EditorSettings _EditorSettings;
		#endregion

		public string WorkSpace
		{
			get { return this._WorkSpace; }
			set { this._WorkSpace = value; }
		}

		#region Recent Files

		[XmlArray("RecentFiles")]
		[XmlArrayItem("ProjectFile")]
		public List<ProjectFile> RecentFiles
		{
			get { return this._RecentFiles; }
			set
			{
				this._RecentFiles = value;
			}
		}

		/// <summary>
		/// Moves or adds the trimmed path to the end. A matching entry is removed first, then index
		/// 0 is dropped only if the list is still at RecentFilesMax. With max 10 and 10 entries,
		/// reopening a listed file leaves 9, so nothing else is dropped. A null path throws on
		/// Trim, is caught, and leaves the list unchanged.
		/// </summary>
		public void NoteRecentFiles(string filePath)
		{
			try
			{
				filePath = filePath.Trim();
				for (int i = 0; i < _RecentFiles.Count; i++)
				{
					ProjectFile rf = _RecentFiles[i];
					if (rf.FilePath == filePath)
					{
						_RecentFiles.Remove(rf);
						break;
					}
				}

				if (_RecentFiles.Count >= RecentFilesMax)
					_RecentFiles.RemoveAt(0);

				ProjectFile projFile = new ProjectFile();
				projFile.FilePath = filePath;
				_RecentFiles.Add(projFile);
			}
			catch (Exception ex) { Console.WriteLine(ex.Message); }
		}
		#endregion

		public GeneralSettings GeneralSettings { get { return this._GeneralSettings; } set { this._GeneralSettings = value; } }
		public EditorSettings EditorSettings { get { return this._EditorSettings; } set { this._EditorSettings = value; } }
		/// <summary>
		/// Returns null when serialization fails, so callers must check the result.
		/// </summary>
		public object DeepClone()
		{
			try
			{
				using (MemoryStream stream = new MemoryStream())
				{
					XmlSerializer serializer = new XmlSerializer(typeof(AppConfig));
					serializer.Serialize(stream, this);
					stream.Position = 0;
					return serializer.Deserialize(stream);
				}
			}
			catch (Exception) { }

			return null;
		}

		/// <summary>
		/// Every member starts non-null; XmlSerializer runs this constructor before it assigns the
		/// stored values.
		/// </summary>
		public AppConfig()
		{
			this._WorkSpace = string.Empty;
			this._RecentFiles = new List<ProjectFile>();
			this.RecentFilesMax = 10;
			this._GeneralSettings = new GeneralSettings();
			this._EditorSettings = new EditorSettings();
		}
	}
	#endregion
}
