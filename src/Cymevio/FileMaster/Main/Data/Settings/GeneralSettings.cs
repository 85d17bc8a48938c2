using System;

namespace Cymevio.FileMaster.Main.Data.Settings
{
	/// <summary>
	/// How controls are sorted; the values follow the order of the sorting list in the settings
	/// editor.
	/// </summary>
	public enum Sorting
	{
		Natural = 0,
		Alpha = 1,
		Soundex = 2
	}

	#region GeneralSettings
	/// <summary>
	/// General options, kept in AppConfig's XML.
	/// </summary>
	[Serializable]
	public class GeneralSettings
	{
		private bool _OpenLastProject = true;
		private string _AppColorSchema = "Blue";
		private int _SqlPagingCount = 100;
		private int _SuperDataViewDockWidth = 200;
		private Sorting _ControlSorting = Sorting.Natural;

		public bool OpenLastProject { get { return this._OpenLastProject; } set { this._OpenLastProject = value; } }
		public string AppColorSchema { get { return this._AppColorSchema; } set { this._AppColorSchema = value; } }
		public int SqlPagingCount { get { return this._SqlPagingCount; } set { this._SqlPagingCount = value; } }
		public int SuperDataViewDockWidth { get { return this._SuperDataViewDockWidth; } set { this._SuperDataViewDockWidth = value; } }
		public Sorting ControlSorting { get { return this._ControlSorting; } set { this._ControlSorting = value; } }
	}
	#endregion
}
