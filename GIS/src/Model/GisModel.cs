using System.Collections.Generic;
using System.Linq;
using GIS.Utils;
using Library;

namespace GIS.Model
{
    // A query of an OGC service: ToString() is the suffix (?SERVICE=...) appended to the server's address.
    public interface IGisRequest
    {
    }

    // A service's parsed capabilities.
    public interface IGisDataConfig
    {
        string Title { get; }
        bool IsValid { get; }
    }

    public interface IGisCapabilitiesReader
    {
    }

    // Downloads a server's capabilities to configPath and parses them (Get), or parses a stored copy (Load).
    public interface IGisConfigProvider
    {
        IGisDataConfig Get(string server, string configPath, ref GisImport_Log log);
        IGisDataConfig Load(string path);
    }

    // A source of server configurations.
    public interface IServersRepository
    {
    }

    // One KEY=VALUE of an OGC query.
    public abstract class GisParam
    {
        public abstract string Label();
        public abstract string Value();

        public override string ToString()
        {
            return Label() + "=" + Value();
        }
    }

    // A node of a service's layer tree.
    public interface IGisLayer
    {
        string Name { get; }
        string Title { get; }
        BBox Size();
    }

    // A leaf layer; its size is its geographic box.
    public class GisLayer : IGisLayer
    {
        protected BBox size = new BBox();

        public GisLayer(string name, string title)
        {
            Name = name;
            Title = title;
        }

        public string Name { get; }
        public string Title { get; }
        public BBox Size() { return size; }
    }

    // A group of layers (a tree); as a query parameter it is LAYERS= the names it holds.
    public class GisLayers : GisParam, IGisLayer
    {
        readonly List<IGisLayer> _layers = new List<IGisLayer>();

        public string Name { get; protected set; } = "";
        public string Title { get; protected set; } = "";
        public int Count => _layers.Count;

        public void Add(IGisLayer layer) { _layers.Add(layer); }

        // The layer of that name in the tree (the group itself included); null when none has it.
        public IGisLayer this[string name]
        {
            get
            {
                if (Name == name) return this;
                foreach (var l in _layers)
                {
                    var found = l is GisLayers g ? g[name] : l.Name == name ? l : null;
                    if (found != null) return found;
                }
                return null;
            }
        }

        // The names in the tree, the group's own first, depth first.
        public List<string> Names
        {
            get
            {
                var names = Name == "" ? new List<string>() : new List<string> { Name };
                foreach (var l in _layers)
                    names.AddRange(l is GisLayers g ? g.Names : new List<string> { l.Name });
                return names;
            }
        }

        // The box holding every layer of the group.
        public BBox Size()
        {
            var box = new BBox();
            foreach (var s in _layers.Select(l => l.Size()).Where(s => !s.IsNull()))
            {
                box.Add(s.Min);
                box.Add(s.Max);
            }
            return box;
        }

        public override string Label() { return "LAYERS"; }
        public override string Value() { return string.Join(",", Names); }
    }
}
