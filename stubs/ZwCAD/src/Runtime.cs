// Stand-in for the CAD host: ZwSoft.ZwCAD.Runtime (commands, plug-in entry, runtime classes,
// overrule registration, progress meter) and ZwSoft.ZwCAD.Internal.
using System;
using System.Collections.Generic;

namespace ZwSoft.ZwCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0, UserBreak, UserError, NothingToDo, InvalidInput, FileInvalid, NotInAlternativeDatabase,
        DuplicateKey, Cancel, FIXUPERROR, NotSupportedInDemo, FilerError, FileNotFoundError, NoDocument
    }

    [Flags]
    public enum CommandFlags { Modal = 0, UsePickSet = 2 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed partial class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
        public CommandMethodAttribute(string globalName) : this(globalName, CommandFlags.Modal) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) { GlobalName = globalName; Flags = flags; }
    }

    public partial interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    // The runtime class of a managed type; its Name is the type's name.
    public partial class RXClass
    {
        internal readonly Type Type;
        internal RXClass(Type t) { Type = t; }
        public string Name => Type.Name;
        // The DXF entity name that selection filters match (DxfCode.Start).
        public string DxfName => Type.Name == "RasterImage" ? "IMAGE" : Type.Name == "BlockReference" ? "INSERT" : Type.Name.ToUpperInvariant();
    }

    public partial class RXObject
    {
        public static RXClass GetClass(Type type) { return new RXClass(type); }
    }

    // Overrules registered per runtime class; the host asks them while Overruling is on.
    public partial class Overrule : RXObject
    {
        static readonly List<KeyValuePair<RXClass, Overrule>> _registered = new List<KeyValuePair<RXClass, Overrule>>();
        public static bool Overruling { get; set; }

        public static void AddOverrule(RXClass targetClass, Overrule overrule, bool addAtLast)
        {
            var entry = new KeyValuePair<RXClass, Overrule>(targetClass, overrule);
            if (addAtLast) _registered.Add(entry); else _registered.Insert(0, entry);
        }

        public virtual bool IsApplicable(RXObject overruledSubject) { return true; }

        // The first registered overrule of type T for the subject's class that applies to it.
        internal static T Find<T>(RXObject subject) where T : Overrule
        {
            if (!Overruling)
                return null;
            foreach (var e in _registered)
                if (e.Key.Type == subject.GetType() && e.Value is T && e.Value.IsApplicable(subject))
                    return (T)e.Value;
            return null;
        }
    }

    // Prints its progress on the command line: the message, a dot a step, then a line end.
    public partial class ProgressMeter : IDisposable
    {
        public void Start(string message) { CadHost.Session.Print("\n" + message + " "); }
        public void MeterProgress() { CadHost.Session.Print("."); }
        public void Stop() { CadHost.Session.Print("\n"); }
        public void Dispose() { }
    }
}

namespace ZwSoft.ZwCAD.Internal
{
    public static partial class Utils
    {
        // This host keeps no undo history, so a mark has nothing to bracket.
        public static void SetUndoMark(bool begin) { }
    }
}
