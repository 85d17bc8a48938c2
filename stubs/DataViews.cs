// Stand-ins for the data view controls of the Cymevio libraries (not served by any package
// registry): each shows its table in a grid under a line with the message it was given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Shared.Win.DataView
{
    public enum DataViewType { AdvancedDataView, SuperDataView, TreeView }

    public class DefaultDataView : UserControl
    {
        private readonly DataGridView grid;
        private readonly Label messageLabel;

        public DefaultDataView(IApplicationService app, IMessageService messageService, DockContainerItem item,
            IFrameworkServiceProvider serviceProvider, bool supportsPaging, int pagingLimit, DbBaseData dbData, List<DbBaseData> items)
            : this()
        {
        }

        protected DefaultDataView()
        {
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            messageLabel = new Label { Dock = DockStyle.Top, Height = 20 };
            Controls.Add(grid);
            Controls.Add(messageLabel);
        }

        public Guid DataAdapterId { get; set; }

        public void PopulateData(DataTable table, string msg, bool dataEdit, int page, int pagingCount)
        {
            grid.ReadOnly = !dataEdit;
            grid.DataSource = table;
            messageLabel.Text = msg;
        }
    }

    public class AdvancedDataView : DefaultDataView
    {
        public AdvancedDataView(IApplicationService app, IMessageService messageService, DockContainerItem item,
            IFrameworkServiceProvider serviceProvider, VisualizerSettings visSettings, int pagingLimit, eDotNetBarStyle style,
            bool supportsPaging, int dockWidth, DbBaseData dbData, List<DbBaseData> items)
        {
        }
    }

    public class TreeAdvancedDataView : DefaultDataView
    {
        public TreeAdvancedDataView(IMessageService messageService, IFrameworkServiceProvider serviceProvider, bool supportsPaging,
            object generalSettings)
        {
        }
    }
}
