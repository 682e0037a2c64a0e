/*
 * Sends text to the active drawing's command line. It also wraps CAD error statuses and exceptions
 * as event arguments whose ToString gives a readable message.
 */
using System;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    // Writes to the command line.
    public static class ZWPrinter
    {
        /// <summary>
        /// Needs an active document; the text is written as given, with no newline added.
        /// </summary>
        public static void Print(string msg) { Cmd.Doc.Editor.WriteMessage(msg); }
        public static void NewLine() { Print("\n"); }
    }

    public class Logger_Command : Library.Logger
    {
        /// <summary>
        /// Each logged message starts on a new command line.
        /// </summary>
        public override void Write(string msg) { ZWPrinter.Print("\n" + msg); }
    }

    public class ErrorArgs : EventArgs
    {
        public readonly ErrorStatus Status;
        public ErrorArgs(ErrorStatus status) { Status = status; }
        /// <summary>
        /// E.g. a UserBreak status reads "Error: UserBreak".
        /// </summary>
        public override string ToString() { return "Error: " + Status; }
    }

    public class Exception_Args : EventArgs
    {
        public readonly Exception Exception;
        public Exception_Args(Exception e) { Exception = e; }
        public override string ToString() { return Exception.Message; }
    }
}
