/*
 * A small test harness that runs inside the drawing. T_TestSuite creates each registered test type
 * by reflection, runs Initialize, Evaluate and Finalize on it and closes its transaction whatever
 * happens. It prints one line per test plus a total. A test fails on a non-OK status or on any
 * exception, such as a failed ZWAssert check. T_TestCase records the current space when its
 * transaction starts, so EraseDrawn removes only entities added afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

namespace ZWTests
{
    public static class ZWAssert
    {
        /// <summary>
        /// Passes when the difference is at most tol; e.g. actual 1.05 against expected 1.0 passes
        /// with tol 0.1 and throws with tol 0.01.
        /// </summary>
        public static void Equals(double actual, double expected, double tol)
        {
            if (Math.Abs(actual - expected) > tol)
                throw new Exception("expected " + expected + " +/- " + tol + ", got " + actual);
        }

        public static void Equals(int actual, int expected)
        {
            if (actual != expected)
                throw new Exception("expected " + expected + ", got " + actual);
        }
    }

    // A test in the drawing, with its own transaction; EraseDrawn erases what it appended to the current space.
    public abstract class T_TestCase
    {
        protected Transaction tr;
        /// <summary>
        /// The ids in the current space when the transaction started; null until startTransaction
        /// runs.
        /// </summary>
        List<ObjectId> _before;

        public virtual ErrorStatus Initialize() { return ErrorStatus.OK; }
        public abstract void Evaluate();
        public virtual ErrorStatus Finalize() { return ErrorStatus.OK; }

        protected void startTransaction()
        {
            tr = Cmd.Doc.Database.TransactionManager.StartTransaction();
            // The snapshot must come after the transaction starts, because Space reads through tr.
            _before = Space().ToList();
        }

        IEnumerable<ObjectId> Space()
        {
            return ((BlockTableRecord)tr.GetObject(Cmd.Doc.Database.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>();
        }

        protected void EraseDrawn()
        {
            // Only ids missing from the snapshot are erased; e.g. with 10 entities before and 12
            // now, just the 2 new ones.
            foreach (var id in Space().Except(_before).ToList())
                tr.GetObject(id, OpenMode.ForWrite).Erase();
        }

        internal void Close()
        {
            // Disposing without a commit rolls back what the test drew, unless it committed; tr is
            // null if no transaction was started.
            tr?.Dispose();
        }
    }

    // Runs each test type and prints its result.
    public class T_TestSuite
    {
        protected List<Type> _tests = new List<Type>();
        readonly List<T_TestCase> _cases = new List<T_TestCase>();
        int _passed, _failed;

        public void Initialize()
        {
            _cases.Clear();
            foreach (var t in _tests)
                _cases.Add((T_TestCase)Activator.CreateInstance(t, true));
            _passed = _failed = 0;
        }

        public void Evaluate()
        {
            foreach (var tc in _cases)
            {
                string failure = null;
                try
                {
                    var status = tc.Initialize();
                    // A failing Initialize skips Evaluate and Finalize, though the case is still
                    // closed.
                    if (status != ErrorStatus.OK)
                        failure = "Initialize returned " + status;
                    else
                    {
                        tc.Evaluate();
                        status = tc.Finalize();
                        if (status != ErrorStatus.OK)
                            failure = "Finalize returned " + status;
                    }
                }
                catch (Exception e)
                {
                    // Only the message is kept, e.g. a ZWAssert failure reads "expected 3, got 2".
                    failure = e.Message;
                }
                finally
                {
                    // Runs whether the test passed, failed or threw.
                    tc.Close();
                }
                if (failure == null) _passed++; else _failed++;
                ZWPrinter.Print("\n" + tc.GetType().Name + ": " + (failure == null ? "passed" : "FAILED: " + failure));
            }
        }

        public void Finalize()
        {
            ZWPrinter.Print("\n" + _passed + " passed, " + _failed + " failed\n");
        }
    }
}
