/*
 * A plain list of BaseWorkControl items with no added members.
 */
using System.Collections.Generic;
using Cymevio.Common.Framework.Controls;
namespace Cymevio.FileMaster.Main.Controls {
	public class BaseControlCollection : List<BaseWorkControl>
	{
		public BaseControlCollection() { }
	}
}
