// Stand-in for the SharpConfig package (not served here): reads and writes its INI-style files,
// "[Section]" lines and "Name = Value" lines, with only the members that this program calls.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SharpConfig
{
    /// <summary>
    /// Imitates SharpConfig: LoadFromFile fills sections and settings line by line, the indexers
    /// add any name they lack, and Save writes them back.
    /// </summary>
    public class Configuration
    {
        private readonly List<Section> mSections = new List<Section>();

        public Section this[string name]
        {
            get
            {
                Section section = mSections.Find(s => s.Name == name);
                if (section == null)
                {
                    section = new Section(name);
                    mSections.Add(section);
                }
                return section;
            }
        }

        public void Save(string filename)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Section section in mSections)
            {
                sb.AppendLine("[" + section.Name + "]");
                foreach (Setting setting in section.Settings)
                    sb.AppendLine(setting.Name + " = " + setting.StringValue);
            }
            File.WriteAllText(filename, sb.ToString());
        }

        public static Configuration LoadFromFile(string filename)
        {
            Configuration config = new Configuration();
            Section section = null;
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = config[line.Substring(1, line.Length - 2).Trim()];
                else if (section != null && equals > 0)
                    section[line.Substring(0, equals).Trim()].StringValue = line.Substring(equals + 1).Trim();
            }
            return config;
        }
    }

    public class Section
    {
        internal readonly List<Setting> Settings = new List<Setting>();

        internal Section(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Setting this[string name]
        {
            get
            {
                Setting setting = Settings.Find(s => s.Name == name);
                if (setting == null)
                {
                    setting = new Setting(name);
                    Settings.Add(setting);
                }
                return setting;
            }
        }
    }

    public class Setting
    {
        internal Setting(string name)
        {
            Name = name;
            StringValue = "";
        }

        public string Name { get; }

        public string StringValue { get; set; }

        public void SetValue<T>(T value)
        {
            StringValue = value == null ? "" : value.ToString();
        }
    }
}
