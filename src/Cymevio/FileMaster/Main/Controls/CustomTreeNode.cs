/*
 * Extends the AdvTree Node with a NodeType tag and five flags that record whether a kind of child
 * data has already been loaded for the node. The class only stores these values and never sets a
 * flag itself, so callers must set and check them.
 */
using DevComponents.AdvTree;

namespace Cymevio.FileMaster.Main.Controls
{
	public class CustomTreeNode : Node
	{
		#region CTOR

		public CustomTreeNode() : base() { this.m_TreeNodeType = NodeType.None; }

		/// <summary>
		/// Name and Text both get nodeName, so the visible label and the lookup key start out
		/// equal.
		/// </summary>
		public CustomTreeNode(string nodeName, NodeType nodeType)
		{
			base.Name = nodeName;
			base.Text = nodeName;
			this.TreeNodeType = nodeType;
		}

		#endregion

		#region NodeType

		/// <summary>
		/// Values are explicit and not contiguous (9 jumps to 16, 25 to 32), so stored or compared
		/// numbers must keep these exact values. None is 20, so default(NodeType) is 0, which has
		/// no name.
		/// </summary>
		public enum NodeType
		{
			Root = 1,
			Connection = 2,
			Database = 3,
			DbObject = 4,
			Tables = 5,
			Views = 6,
			Procedures = 7,
			Functions = 8,
			SQL = 9,
			Folder = 16,
			SQLFile = 17,
			Host = 18,
			Connections = 19,
			None = 20,
			Table = 21,
			View = 22,
			Procedure = 23,
			Column = 24,
			Index = 25,
			Undefined = 32,
			Indexes = 33,
			Columns = 34,
			Triggers = 35,
			Project = 36,
			CustomFolder = 37,
			CustomFile = 38,
			ViewColumns = 39,
			Collections = 40,
			Domains = 41,
			Schemas = 42,
			Sequences = 43,
			Users = 44,
		}
		#endregion

		#region Private Variables

		private NodeType m_TreeNodeType;
		private bool m_ColumnDataRetrieved;
		private bool m_IndexDataRetrieved;
		private bool m_TriggerDataRetrieved;
		private bool m_ViewDataRetrieved;
		private bool m_ProcedureDataRetrieved;

		#endregion
		#region Public Properties

		public NodeType TreeNodeType { get { return this.m_TreeNodeType; } set { this.m_TreeNodeType = value; } }
		public bool IsColumnDataRetrieved { get { return this.m_ColumnDataRetrieved; } set { this.m_ColumnDataRetrieved = value; } }
		public bool IsIndexDataRetrieved { get { return this.m_IndexDataRetrieved; } set { this.m_IndexDataRetrieved = value; } }
		public bool IsTriggerDataRetrieved { get { return this.m_TriggerDataRetrieved; } set { this.m_TriggerDataRetrieved = value; } }
		public bool IsViewDataRetrieved { get { return this.m_ViewDataRetrieved; } set { this.m_ViewDataRetrieved = value; } }
		public bool IsProcedureDataRetrieved { get { return this.m_ProcedureDataRetrieved; } set { this.m_ProcedureDataRetrieved = value; } }

		#endregion
	}
}
