/*
 * Parses an INI file into Config sections, each a dictionary of trimmed key/value strings that
 * callers look up first by section name and then by key. Config_Reader builds every section in one
 * pass inside its constructor; Config.Add is reachable only from this assembly or from subclasses.
 */
using System.Collections.Generic;
using System.IO;

namespace Library
{
    // One named section of key=value settings.
    public class Config
    {
        public readonly string Section;
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public Config(string section)
        {
            Section = section;
        }

        protected internal void Add(string key, string value)
        {
            // A key repeated within a section keeps its last value.
            _values[key] = value;
        }

        // A key that the section lacks reads as "".
        public string AsString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : "";
        }
    }

    // Reads an INI file: [Section] headers, key=value lines, ';' or '#' comments.
    public class Config_Reader
    {
        readonly List<Config> _sections = new List<Config>();

        public Config_Reader(string path)
        {
            Config current = null;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A header starts a new section even when one of that name already exists; "[
                    // A ]" names a section "A".
                    current = new Config(line.Substring(1, line.Length - 2).Trim());
                    _sections.Add(current);
                    continue;
                }
                // Lines before any header are skipped, as are lines with no '=' or starting with
                // '='. The value may hold more '=': "a=b=c" gives key "a" and value "b=c".
                int eq = line.IndexOf('=');
                if (current != null && eq > 0)
                    current.Add(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
        }

        // Every section of that name, in file order.
        public List<Config> Get(string section)
        {
            // The names match exactly, case included; an unknown name gives an empty list.
            return _sections.FindAll(s => s.Section == section);
        }
    }
}
