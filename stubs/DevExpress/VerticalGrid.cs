// Stand-in for DevExpress.XtraVerticalGrid (not served here): a property grid made of plain
// Windows Forms rows, a caption label beside an editor, under one header row per category.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// BeginInit and EndInit are empty in this stub, so every SelectedObject or RowEdit assignment
    /// rebuilds rows and editors at once. DevExpress controls instead hold back layout and updates
    /// until EndInit.
    /// </summary>
    public enum PropertySort { NoSort, Alphabetical }

    public enum TreeButtonStyle { Default, ExplorerBar, TreeView }

    public class PGridOptionsBehavior
    {
        public PropertySort PropertySort { get; set; }
    }

    /// <summary>
    /// The stub builds plain Windows Forms controls from the bound object's browsable properties.
    /// It gives each property row an editor whose edits are written straight back through its
    /// PropertyDescriptor. DevExpress draws the grid itself and has no per-row child controls.
    /// </summary>
    public class PropertyGridControl : Panel, ISupportInitialize
    {
        private object mSelectedObject;

        public PropertyGridControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public List<DefaultEditor> DefaultEditors { get; } = new List<DefaultEditor>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public RowCollection Rows { get; } = new RowCollection();
        public BaseRow FocusedRow { get; private set; }

        public event EventHandler FocusedRowChanged;

        public object SelectedObject
        {
            get { return mSelectedObject; }
            set
            {
                mSelectedObject = value;
                RetrieveFields();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Rebuilds the rows from the public properties of the bound object.
        /// </summary>
        public void RetrieveFields()
        {
            while (Controls.Count > 0)
                Controls[0].Dispose();
            Rows.Clear();
            if (mSelectedObject == null)
                return;

            IEnumerable<PropertyDescriptor> properties = TypeDescriptor.GetProperties(mSelectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable);
            if (OptionsBehavior.PropertySort != PropertySort.NoSort)
                properties = properties.OrderBy(p => p.Category).ThenBy(p => p.DisplayName);

            int top = 0;
            foreach (PropertyDescriptor property in properties)
            {
                string categoryName = "category" + property.Category.Replace(' ', '_');
                BaseRow category = Rows[categoryName];
                if (category == null)
                {
                    category = new BaseRow(this, categoryName, property.Category, null);
                    Rows.Add(category);
                    Label header = new Label { Text = property.Category, Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.Control };
                    top = Place(header, top);
                }
                BaseRow row = new BaseRow(this, "row" + property.Name, property.DisplayName, property);
                category.ChildRows.Add(row);
                Panel line = row.Line = new Panel();
                Label caption = new Label { Text = row.Properties.Caption, Dock = DockStyle.Left, Width = Width * 2 / 5 };
                caption.Click += (s, e) => line.Controls[0].Focus();
                line.Controls.Add(caption);
                top = Place(line, top);
                CreateEditor(row);
            }
        }

        private int Place(Control control, int top)
        {
            control.SetBounds(0, top + AutoScrollPosition.Y, ClientSize.Width, 21);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(control);
            return top + 21;
        }

        /// <summary>
        /// Puts the row's editor in its line: RowEdit when set, else the default editor for the
        /// property's type, else a text box. Each edit is written back to the bound object.
        /// </summary>
        internal void CreateEditor(BaseRow row)
        {
            Panel line = row.Line;
            if (line == null)
                return;
            if (line.Controls.Count > 1)
                line.Controls[0].Dispose();

            PropertyDescriptor property = row.Descriptor;
            RepositoryItem item = row.Properties.RowEdit
                ?? DefaultEditors.Where(d => d.EditingType == property.PropertyType).Select(d => d.Edit).FirstOrDefault()
                ?? new RepositoryItem();
            Control editor = item.CreateEditor(property.GetValue(mSelectedObject), value =>
            {
                if (value != null && !property.PropertyType.IsInstanceOfType(value))
                    value = property.Converter.ConvertFrom(value);
                property.SetValue(mSelectedObject, value);
            });
            editor.Name = row.Name;
            editor.Dock = DockStyle.Fill;
            editor.Enter += (s, e) =>
            {
                FocusedRow = row;
                FocusedRowChanged?.Invoke(this, EventArgs.Empty);
            };
            line.Controls.Add(editor);
            editor.BringToFront();
        }
    }

    /// <summary>
    /// Shows the description of the property grid's focused row.
    /// </summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl mPropertyGrid;

        public PropertyDescriptionControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Padding = new Padding(4);
        }

        public PropertyGridControl PropertyGrid
        {
            get { return mPropertyGrid; }
            set
            {
                mPropertyGrid = value;
                mPropertyGrid.FocusedRowChanged += (s, e) => Text = mPropertyGrid.FocusedRow.Descriptor.Description;
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit)
        {
            EditingType = editingType;
            Edit = edit;
        }

        public Type EditingType { get; }
        public RepositoryItem Edit { get; }
    }

    public class RowCollection : List<BaseRow>
    {
        public BaseRow this[string name]
        {
            get { return Find(r => r.Name == name); }
        }
    }

    public class RowProperties
    {
        private readonly BaseRow mRow;
        private RepositoryItem mRowEdit;

        internal RowProperties(BaseRow row, string caption)
        {
            mRow = row;
            Caption = caption;
        }

        public string Caption { get; }

        public RepositoryItem RowEdit
        {
            get { return mRowEdit; }
            set
            {
                mRowEdit = value;
                mRow.Grid.CreateEditor(mRow);
            }
        }
    }

    /// <summary>
    /// A category row (no descriptor, with child rows) or a property row.
    /// </summary>
    public class BaseRow
    {
        internal BaseRow(PropertyGridControl grid, string name, string caption, PropertyDescriptor descriptor)
        {
            Grid = grid;
            Name = name;
            Descriptor = descriptor;
            Properties = new RowProperties(this, caption);
        }

        internal PropertyGridControl Grid { get; }
        internal PropertyDescriptor Descriptor { get; }
        internal Panel Line { get; set; }
        public string Name { get; }
        public RowProperties Properties { get; }
        public RowCollection ChildRows { get; } = new RowCollection();
    }
}
