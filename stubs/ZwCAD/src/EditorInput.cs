// Stand-in for the CAD host: the Editor, whose prompts are answered from the host's input lines
// (a point as x,y; an entity pick as x,y; a selection as x,y picks and "C x1,y1 x2,y2" crossing
// windows ended by an empty line; a keyword as the word; an empty line or *Cancel* cancels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CadHost;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public enum SelectionMethod { NonGraphical = 0, PickPoint = 1, Crossing = 3 }

    public partial class KeywordCollection
    {
        readonly List<string> _words = new List<string>();
        public string Default { get; set; }
        public void Add(string globalName) { _words.Add(globalName); }

        // The keyword the input names (in any case), null when none.
        internal string Match(string input) { return _words.FirstOrDefault(w => string.Equals(w, input, StringComparison.OrdinalIgnoreCase)); }
    }

    public abstract partial class PromptOptions
    {
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        protected PromptOptions(string message) { Message = message; }
    }

    public partial class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    // The base point would anchor the rubber band of a screen; a typed corner needs none.
    public partial class PromptCornerOptions : PromptPointOptions
    {
        public PromptCornerOptions(string message, Point3d basePoint) : base(message) { }
    }

    public partial class PromptKeywordOptions : PromptOptions
    {
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
        public PromptKeywordOptions(string message) : base(message) { }
    }

    public partial class PromptEntityOptions : PromptOptions
    {
        internal string RejectMessage;
        internal readonly List<KeyValuePair<Type, bool>> Allowed = new List<KeyValuePair<Type, bool>>();
        public PromptEntityOptions(string message) : base(message) { }
        public void SetRejectMessage(string message) { RejectMessage = message; }
        public void AddAllowedClass(Type type, bool exactMatch) { Allowed.Add(new KeyValuePair<Type, bool>(type, exactMatch)); }

        internal bool Accepts(Entity e)
        {
            return Allowed.Count == 0 || Allowed.Any(a => a.Value ? e.GetType() == a.Key : a.Key.IsInstanceOfType(e));
        }
    }

    public partial class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }
    }

    public partial class PromptResult
    {
        public PromptStatus Status { get; }
        public string StringResult { get; internal set; }
        internal PromptResult(PromptStatus status) { Status = status; }
    }

    public partial class PromptPointResult : PromptResult
    {
        public Point3d Value { get; internal set; }
        internal PromptPointResult(PromptStatus status) : base(status) { }
    }

    public partial class PromptEntityResult : PromptResult
    {
        public ObjectId ObjectId { get; internal set; }
        internal PromptEntityResult(PromptStatus status) : base(status) { }
    }

    public partial class PromptKeywordResult : PromptResult
    {
        internal PromptKeywordResult(PromptStatus status) : base(status) { }
    }

    public partial class PromptSelectionResult
    {
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
    }

    public partial struct PickPointDescriptor
    {
        public Point3d PointOnLine { get; }
        internal PickPointDescriptor(Point3d p) { PointOnLine = p; }
    }

    public partial class SelectedObject
    {
        public ObjectId ObjectId { get; }
        public SelectionMethod SelectionMethod { get; }
        internal SelectedObject(ObjectId id, SelectionMethod method) { ObjectId = id; SelectionMethod = method; }
    }

    public partial class PickPointSelectedObject : SelectedObject
    {
        public PickPointDescriptor PickPoint { get; }
        internal PickPointSelectedObject(ObjectId id, Point3d p) : base(id, SelectionMethod.PickPoint) { PickPoint = new PickPointDescriptor(p); }
    }

    public partial class CrossingOrWindowSelectedObject : SelectedObject
    {
        readonly PickPointDescriptor[] _corners;
        internal CrossingOrWindowSelectedObject(ObjectId id, SelectionMethod method, PickPointDescriptor[] corners) : base(id, method) { _corners = corners; }
        public PickPointDescriptor[] GetPickPoints() { return _corners; }
    }

    public partial class SelectionSet : IEnumerable<SelectedObject>
    {
        readonly List<SelectedObject> _items;
        internal SelectionSet(List<SelectedObject> items) { _items = items; }
        public int Count => _items.Count;
        public ObjectId[] GetObjectIds() { return _items.Select(s => s.ObjectId).ToArray(); }
        public IEnumerator<SelectedObject> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    // Filters by DxfCode.Start: the entity's DXF name.
    public partial class SelectionFilter
    {
        readonly TypedValue[] _values;
        public SelectionFilter(TypedValue[] values) { _values = values; }

        internal bool Matches(Entity e)
        {
            foreach (var v in _values)
            {
                if (v.TypeCode != (int)DxfCode.Start)
                    throw new NotSupportedException("Selection filter code " + v.TypeCode);
                if (!string.Equals(Convert.ToString(v.Value), Runtime.RXObject.GetClass(e.GetType()).DxfName, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }
    }

    public partial class Editor
    {
        readonly Document _doc;
        ObjectId[] _implied = new ObjectId[0];
        internal Editor(Document doc) { _doc = doc; }

        public void WriteMessage(string message) { Session.Print(message); }

        public ViewTableRecord GetCurrentView()
        {
            var v = _doc.View;
            return new ViewTableRecord { CenterPoint = v.CenterPoint, Width = v.Width, Height = v.Height };
        }

        public void SetCurrentView(ViewTableRecord view) { _doc.SetView(view); }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                var line = Session.Ask(options.Message);
                if (string.IsNullOrEmpty(line))
                    return new PromptPointResult(PromptStatus.Cancel);
                Point3d p;
                if (TryPoint(line, out p))
                    return new PromptPointResult(PromptStatus.OK) { Value = p };
                var kw = options.Keywords.Match(line);
                if (kw != null)
                    return new PromptPointResult(PromptStatus.Keyword) { StringResult = kw };
                Session.Print("\nInvalid point.");
            }
        }

        public PromptPointResult GetCorner(PromptCornerOptions options) { return GetPoint(options); }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                var line = Session.Ask(options.Message);
                if (line == null || line.Length == 0)
                    return new PromptEntityResult(PromptStatus.Cancel);
                Point3d p;
                if (!TryPoint(line, out p))
                {
                    Session.Print("\nInvalid point.");
                    continue;
                }
                var e = EntityAt(p, null);
                if (e == null)
                    Session.Print("\nNothing found.");
                else if (!options.Accepts(e))
                    Session.Print("\n" + options.RejectMessage);
                else
                    return new PromptEntityResult(PromptStatus.OK) { ObjectId = e.ObjectId };
            }
        }

        public PromptKeywordResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                var line = Session.Ask(options.Message);
                if (line == null)
                    return new PromptKeywordResult(PromptStatus.Cancel);
                if (line.Length == 0 && options.Keywords.Default != null)
                    return new PromptKeywordResult(PromptStatus.OK) { StringResult = options.Keywords.Default };
                if (line.Length == 0)
                    return new PromptKeywordResult(options.AllowNone ? PromptStatus.None : PromptStatus.Cancel);
                var kw = options.Keywords.Match(line);
                if (kw != null || options.AllowArbitraryInput)
                    return new PromptKeywordResult(PromptStatus.OK) { StringResult = kw ?? line };
                Session.Print("\nInvalid option keyword.");
            }
        }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options) { return GetSelection(options, null); }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            var picked = new List<SelectedObject>();
            string line;
            while ((line = Session.Ask(options.MessageForAdding ?? "Select objects:")) != "")
            {
                if (line == null)
                    return new PromptSelectionResult(PromptStatus.Cancel, null);
                int before = picked.Count;
                if (!AddToSelection(line, picked, filter))
                    Session.Print("\nInvalid selection.");
                else
                    Session.Print("\n" + (picked.Count - before) + " found");
            }
            return Result(picked);
        }

        // One selection item: "x,y" picks the topmost entity there, "C x1,y1 x2,y2" takes every
        // entity whose extents meet the window.
        internal bool AddToSelection(string item, List<SelectedObject> picked, SelectionFilter filter)
        {
            var parts = item.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Point3d p, q;
            if (parts.Length == 1 && TryPoint(parts[0], out p))
            {
                var e = EntityAt(p, filter);
                if (e != null && !picked.Any(s => s.ObjectId == e.ObjectId))
                    picked.Add(new PickPointSelectedObject(e.ObjectId, p));
                return true;
            }
            if (parts.Length == 3 && parts[0].Equals("C", StringComparison.OrdinalIgnoreCase) && TryPoint(parts[1], out p) && TryPoint(parts[2], out q))
            {
                var window = new Extents3d(p, q);
                var corners = new[] { p, new Point3d(q.X, p.Y, p.Z), q, new Point3d(p.X, q.Y, p.Z) }.Select(c => new PickPointDescriptor(c)).ToArray();
                foreach (var e in _doc.Database.ModelSpaceEntities)
                    if (window.Overlaps(e.GeomExtents) && (filter == null || filter.Matches(e)) && !picked.Any(s => s.ObjectId == e.ObjectId))
                        picked.Add(new CrossingOrWindowSelectedObject(e.ObjectId, SelectionMethod.Crossing, corners));
                return true;
            }
            return false;
        }

        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            return Result(_doc.Database.ModelSpaceEntities.Where(e => filter.Matches(e))
                .Select(e => new SelectedObject(e.ObjectId, SelectionMethod.NonGraphical)).ToList());
        }

        // The pick-first set.
        public PromptSelectionResult SelectImplied()
        {
            return Result(_implied.Where(i => !i.IsNull && !i.IsErased).Select(i => new SelectedObject(i, SelectionMethod.NonGraphical)).ToList());
        }

        public void SetImpliedSelection(ObjectId[] selectedObjects) { _implied = selectedObjects ?? new ObjectId[0]; _doc.OnImpliedSelectionChanged(); }
        internal bool IsImplied(ObjectId id) { return _implied.Contains(id); }

        static PromptSelectionResult Result(List<SelectedObject> items)
        {
            return items.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(items));
        }

        // The topmost (last drawn) entity whose extents hold the point and that passes the filter.
        internal Entity EntityAt(Point3d p, SelectionFilter filter)
        {
            return _doc.Database.ModelSpaceEntities.Reverse().FirstOrDefault(e => e.GeomExtents.Holds(p) && (filter == null || filter.Matches(e)));
        }

        internal static bool TryPoint(string text, out Point3d p)
        {
            p = Point3d.Origin;
            var parts = text.Split(',');
            var v = new double[3];
            if (parts.Length < 2 || parts.Length > 3)
                return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                    return false;
            p = new Point3d(v[0], v[1], v[2]);
            return true;
        }
    }
}
