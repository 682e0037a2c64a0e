// Drives the CAD host stand-in in-process the way zwcad.exe does: a session with plug-ins from bin/,
// a script of input lines, the command-line output captured, and actions on dialogs that open
// (found through Application.OpenForms).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadHost;
using ZwSoft.ZwCAD.DatabaseServices;

namespace Tests
{
    public sealed class HostRun
    {
        readonly StringWriter _out = new StringWriter();
        readonly List<KeyValuePair<string, Func<Form, bool>>> _dialogActions = new List<KeyValuePair<string, Func<Form, bool>>>();
        public readonly Session Session;

        // A fresh drawing with the plug-ins loaded (each initialised once per process).
        public HostRun(params string[] plugins)
        {
            Session = new Session(_out);
            Session.Load(plugins);
        }

        public string Output => _out.ToString();

        // When a modal dialog whose type has this name is open, act on it until act returns true (e.g.
        // once the form is ready); actions run in the order they were given, one form each.
        public HostRun OnForm(string formTypeName, Func<Form, bool> act)
        {
            _dialogActions.Add(new KeyValuePair<string, Func<Form, bool>>(formTypeName, act));
            return this;
        }

        // Runs the lines as typed input and returns what they printed.
        public string Run(params string[] lines)
        {
            int start = _out.ToString().Length;
            Timer timer = null;
            if (_dialogActions.Count > 0)
            {
                var since = DateTime.Now;
                timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (_dialogActions.Count == 0)
                        return;
                    var next = _dialogActions[0];
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == next.Key);
                    if (form == null)
                        return;
                    if (next.Value(form))
                    {
                        _dialogActions.RemoveAt(0);
                        since = DateTime.Now;
                    }
                    else if ((DateTime.Now - since).TotalSeconds > 30)
                        form.Close();   // a dialog that never got ready fails the test instead of hanging it
                };
                timer.Start();
            }
            try
            {
                Session.Run(new StringReader(string.Join("\n", lines) + "\n"));
            }
            finally
            {
                timer?.Dispose();
            }
            return _out.ToString().Substring(start);
        }

        // The model-space entities of type T, in drawing order.
        public List<T> Entities<T>() where T : Entity
        {
            var db = Session.Document.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<T>().ToList();
            }
        }

        // Presses the named button of a form.
        public static void Press(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true).Single()).PerformClick();
        }
    }
}
