// Stand-in for DevExpress.XtraEditors.Repository and .Controls (not served here): the in-place
// editors of the property grid, each made from a Windows Forms control that reports its edits.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Imitates the DevExpress repository editors on Windows Forms controls; each item's
    /// CreateEditor builds a control and reports every edit through the changed callback.
    /// </summary>
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; }
        public string Caption { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The plain text editor; the kinds below override CreateEditor.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal virtual Control CreateEditor(object value, Action<object> changed)
        {
            TextBox textBox = new TextBox { Text = Convert.ToString(value) };
            textBox.TextChanged += (s, e) => changed(textBox.Text);
            return textBox;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public char PasswordChar { get; set; }

        internal override Control CreateEditor(object value, Action<object> changed)
        {
            Control editor = base.CreateEditor(value, changed);
            ((TextBox)editor).PasswordChar = PasswordChar;
            return editor;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }

        internal override Control CreateEditor(object value, Action<object> changed)
        {
            CheckBox checkBox = new CheckBox { Checked = value is bool && (bool)value };
            checkBox.CheckedChanged += (s, e) => changed(checkBox.Checked);
            return checkBox;
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<object> Items { get; } = new List<object>();
        public TextEditStyles TextEditStyle { get; set; }

        internal override Control CreateEditor(object value, Action<object> changed)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            comboBox.Items.AddRange(Items.ToArray());
            comboBox.SelectedItem = value;
            comboBox.SelectedIndexChanged += (s, e) => changed(comboBox.SelectedItem);
            if (TextEditStyle == TextEditStyles.Standard)
            {
                comboBox.Text = Convert.ToString(value);
                comboBox.TextChanged += (s, e) => changed(comboBox.Text);
            }
            return comboBox;
        }
    }

    /// <summary>
    /// Offers the rows of DataSource (a DataTable), showing DisplayMember and storing ValueMember.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        /// <summary>
        /// Columns, Buttons and AutoHeight are stored but never read here, and the list shows only
        /// DisplayMember, whereas a DevExpress lookup builds its popup from Columns.
        /// </summary>
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        internal override Control CreateEditor(object value, Action<object> changed)
        {
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            List<object> values = new List<object>();
            // Any DataSource other than a DataTable leaves the list empty here, whereas DevExpress
            // also binds lists and views.
            if (DataSource is DataTable)
            {
                foreach (DataRow row in ((DataTable)DataSource).Rows)
                {
                    comboBox.Items.Add(Convert.ToString(row[DisplayMember]));
                    values.Add(row[ValueMember]);
                }
            }
            comboBox.SelectedIndex = values.FindIndex(v => Equals(Convert.ToString(v), Convert.ToString(value)));
            comboBox.SelectedIndexChanged += (s, e) => changed(values[comboBox.SelectedIndex]);
            return comboBox;
        }
    }
}
