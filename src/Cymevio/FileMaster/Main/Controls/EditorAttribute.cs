using System;

namespace Cymevio.FileMaster.Main.Controls
{
    /// <summary>
    /// Attribute for uniquely identifing editors
	/// Each editor count have unique name and multiple editor has
	/// same type
    /// </summary>
    public class EditorAttribute : System.Attribute
    {        
        private string name;
		
		private string title;        

        /// <param name="type">Editor type</param>
        /// <param name="name">Editor name</param>
		/// <param name="canAddMultiple">Is it possible to create multiple instance?</param>
        public EditorAttribute(Type type,
            string name,
            string title, bool canAddMultiple)
        {
            // Only the name and title are stored by this attribute.
            this.name = name;
			this.title = title;            
        }

		/// <summary>
		/// Gets or set current editors uniqu name
		/// </summary>
		public string Name
		{
			// Values set here change only this instance, since reflection returns fresh attribute
			// instances on each lookup.
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or set current editors title
		/// </summary>
		public string Title 
		{ 
			get { return title; } 
			set { title = value; }
		}
    }
}
