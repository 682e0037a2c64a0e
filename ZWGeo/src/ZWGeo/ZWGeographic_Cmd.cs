/*
 * Base class for the GIS commands, plus a help-topic lookup. Commands check the license when
 * constructed and again in Init, set an undo mark, then call askForParams, which subclasses
 * override to collect input; Finalize closes the undo mark. Help topics come from a tab-separated
 * help.cfg beside the assembly, loaded once into a static table and keyed by command name.
 */
using License;
using System;
using System.Collections;
using System.IO;

namespace ZWGeo
{
    public class ZWGeo_HelpCFG
    {
        static Hashtable _cfg;

        internal ZWGeo_HelpCFG() 
        {
        
            if (_cfg == null)
            {
        
                _cfg = new Hashtable();
                load();
            }
        }

        protected void load()
        {
            try
            {
                string[] lines = File.ReadAllLines(path());
                
                foreach (string line in lines )
                {
                    string[] splitted = line.Split('\t');

                    // Lines without exactly one tab are skipped, and the first entry for a key
                    // wins over any later duplicates.
                    if (splitted.Length == 2 && !_cfg.ContainsKey(splitted[0]))
                        _cfg.Add(splitted[0], splitted[1]);
                }
            }
            catch (Exception e)
            {
                // A missing or unreadable file only prints the message; the table stays empty and
                // every lookup returns an empty string.
                ZWLibrary.ZWPrinter.Print(e.Message);
            }
        }

        private string path()
        {
            return ZWGeoApp.Path() + "help.cfg";
        }

        public static string Get(string cfgname)
        {
            // Constructed only to trigger the one-time load; later calls find the table already
            // built.
            new ZWGeo_HelpCFG();
            if (_cfg == null)
                return "";

            object obj = _cfg[cfgname];

            if (obj == null)
                return "";

            return obj.ToString();
        }
    }


    public abstract class ZWGeo_cmd : ZWLibrary.Cmd
    {
        protected ZWGeo_cmd()
        {
            if (!(new ZWGeo_License().IsActive()))
            {
                NoLicense.Run();
                return;
            }
        }

        public override ZwSoft.ZwCAD.Runtime.ErrorStatus Init()
        {
            if (!(new ZWGeo_License().IsActive()))
                return ZwSoft.ZwCAD.Runtime.ErrorStatus.FIXUPERROR;

            // The base Init result is not checked; only askForParams decides the returned status.
            base.Init();
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(true);

            ZwSoft.ZwCAD.Runtime.ErrorStatus status = askForParams();

            if (status != ZwSoft.ZwCAD.Runtime.ErrorStatus.OK)
                return status;

            return ZwSoft.ZwCAD.Runtime.ErrorStatus.OK;
        }

        protected virtual ZwSoft.ZwCAD.Runtime.ErrorStatus askForParams()
        {
            
            return ZwSoft.ZwCAD.Runtime.ErrorStatus.OK;
        }

        protected virtual void Finalize()
        {
            ZwSoft.ZwCAD.Internal.Utils.SetUndoMark(false);
        }

        public override string helppath()
        {
            return ZWGeoApp.Path() + "Help.chm";
        }

        public override string helpID()
        {
            return ZWGeo_HelpCFG.Get(cmdname());
        }
    }

    
}
